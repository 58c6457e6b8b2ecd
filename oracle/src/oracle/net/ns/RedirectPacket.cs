using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	/// <summary>
	/// A redirect carries a 2-byte big-endian data length at offsets 8 and 9, with the data from
	/// offset 10.
	/// </summary>
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class RedirectPacket : Packet, SQLnetDef
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException" })]
		public RedirectPacket(Packet p) : base(p)
		{
			this.dataOff = 10;
			// 0x01, 0x2C gives dataLen 300.
			this.dataLen = this.buffer[8];
			this.dataLen <<= 8;
			this.dataLen |= this.buffer[9];
			this.extractData();
		}
	}
}
