/*
 * Reads a row header from the marshaling engine into public fields, which init clears back to zero
 * between uses. unmarshal reads five values in a fixed order and folds the iteration number into
 * the request count.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class TTIrxh : TTIMsg
	{
		public short flags;
		public int numRqsts;
		public int iterNum;
		public int numItersThisTime;
		public int uacBufLength;
		private const byte FU2O = 1;
		private const byte FEOR = 2;
		private const byte PLSV = 4;
		[LineNumberTable(new byte[]
		{
			159, 186, 104, 233, 61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TTIrxh(MAREngine mare) : base()
		{
			this.setMarshalingEngine(mare);
		}
		public virtual void init()
		{
			this.flags = 0;
			this.numRqsts = 0;
			this.iterNum = 0;
			this.numItersThisTime = 0;
			this.uacBufLength = 0;
		}
		public virtual void print(int i1, int i2, int i3)
		{
		}
		[LineNumberTable(new byte[]
		{
			38, 113, 113, 209, 153,
			113, 241, 46
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		public virtual void unmarshal()
		{
			this.flags = this.meg.unmarshalUB1();
			this.numRqsts = this.meg.unmarshalUB1();
			this.iterNum = this.meg.unmarshalUB2();
			// Adds iterNum × 256 to the single-byte count. For example, a count byte of 5 with
			// iterNum 2 gives 5 + 512 = 517.
			this.numRqsts += this.iterNum * 256;
			this.numItersThisTime = this.meg.unmarshalUB2();
			this.uacBufLength = this.meg.unmarshalUB2();
		}
	}
}
