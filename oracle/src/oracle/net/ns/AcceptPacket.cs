/*
 * Decodes a received accept packet by reading header fields from the buffer of the packet passed
 * in, then passing the data on to extractData. It then applies the announced SDU and TDU sizes to
 * the session attributes.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	[Implements(new string[]
	{
		"oracle.net.ns.SQLnetDef"
	})]
	[SourceFile("AcceptPacket.java")]
	public class AcceptPacket : Packet, SQLnetDef
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException",
			"oracle.net.ns.NetException"
		})]
		public AcceptPacket(Packet p) : base(p)
		{
			// Each field is two bytes with the high byte first. For example, bytes 0x20 and 0x00
			// at 12–13 give sduSize 8192.
			version = this.buffer[8];
			version <<= 8;
			version |= this.buffer[9];
			options = this.buffer[10];
			options <<= 8;
			options |= this.buffer[11];
			sduSize = this.buffer[12];
			sduSize <<= 8;
			sduSize |= this.buffer[13];
			tduSize = this.buffer[14];
			tduSize <<= 8;
			tduSize |= this.buffer[15];
			myHWByteOrder = this.buffer[16];
			myHWByteOrder <<= 8;
			myHWByteOrder |= this.buffer[17];
			this.dataLen = this.buffer[18];
			this.dataLen <<= 8;
			this.dataLen |= this.buffer[19];
			this.dataOff = this.buffer[20];
			this.dataOff <<= 8;
			this.dataOff |= this.buffer[21];
			flag0 = (sbyte)this.buffer[22];
			flag1 = (sbyte)this.buffer[23];
			extractData();
			this.sAtts.setSDU(sduSize);
			this.sAtts.setTDU(tduSize);
			// The session SDU is clamped so it never exceeds the TDU. An SDU of 8192 with a TDU of
			// 4096 leaves the session SDU at 4096.
			if (tduSize < sduSize)
			{
				this.sAtts.setSDU(tduSize);
			}
		}

		protected internal int version;

		protected internal int options;

		protected internal int sduSize;

		protected internal int tduSize;

		protected internal int myHWByteOrder;

		protected internal int flag0;

		protected internal int flag1;
	}
}
