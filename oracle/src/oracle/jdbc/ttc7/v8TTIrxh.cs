/*
 * Reads the same row header as TTIrxh, except that the request count is a two-byte value instead
 * of one byte. The fields and the later steps are inherited unchanged.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class v8TTIrxh : TTIrxh
	{
		[LineNumberTable(new byte[]
		{
			4, 9
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public v8TTIrxh(MAREngine mare) : base(mare)
		{
		}
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15, 113, 113, 209, 153,
			113, 241, 53
		})]
		public override void unmarshal()
		{
			this.flags = this.meg.unmarshalUB1();
			this.numRqsts = this.meg.unmarshalUB2();
			this.iterNum = this.meg.unmarshalUB2();
			// The iteration number is still added times 256. For example, a count of 300 with
			// iterNum 1 gives 300 + 256 = 556.
			this.numRqsts += this.iterNum * 256;
			this.numItersThisTime = this.meg.unmarshalUB2();
			this.uacBufLength = this.meg.unmarshalUB2();
		}
	}
}
