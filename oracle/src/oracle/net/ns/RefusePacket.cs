using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	/// <summary>
	/// A refuse packet holds user and system reason bytes at 8 and 9, a big-endian data length at
	/// 10 and 11, and data from offset 12.
	/// </summary>
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class RefusePacket : Packet, SQLnetDef
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException" })]
		public RefusePacket(Packet p) : base(p)
		{
			// Cast to sbyte, so reasons above 127 come out negative.
			this.userReason = (sbyte)this.buffer[8];
			this.systemReason = (sbyte)this.buffer[9];
			this.dataOff = 12;
			this.dataLen = this.buffer[10];
			this.dataLen <<= 8;
			this.dataLen |= this.buffer[11];
			this.extractData();
		}

		// Fields
		protected internal int userReason;

		protected internal int systemReason;
	}
}
