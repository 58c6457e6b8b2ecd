/*
 * Builds an outgoing connect packet from session attributes: a 34-byte fixed header, followed by
 * the connect data. The data goes inline only while the whole packet fits in 255 bytes. Otherwise
 * only the header goes into the buffer, and the overriding send streams the data right after it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	[Implements(new string[]
	{
		"oracle.net.ns.SQLnetDef"
	})]
	[SourceFile("ConnectPacket.java")]
	public class ConnectPacket : Packet, SQLnetDef
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectPacket(SessionAtts sa) : base(sa)
		{
			int sdu = sa.getSDU();
			int tdu = sa.getTDU();
			this.data = sa.cOption.conn_data.toString();
			this.dataLen = ((this.data == null) ? 0 : java.lang.String.instancehelper_length(this.data));
			// For example, 200 bytes of data gives 234 and stays inline, while 230 bytes gives 264
			// and overflows.
			this.connDataOflow = (34 + this.dataLen > 255);
			int len = this.connDataOflow ? 34 : (34 + this.dataLen);
			this.createBuffer(len, 1, 0);
			this.buffer[8] = 1;
			this.buffer[9] = 52;
			this.buffer[10] = 1;
			this.buffer[11] = 44;
			this.buffer[12] = 0;
			this.buffer[13] = 0;
			// SDU and TDU are written high byte first, so an SDU of 8192 writes 32 and then 0.
			this.buffer[14] = (byte)(sdu / 256);
			this.buffer[15] = (byte)(sdu % 256);
			this.buffer[16] = (byte)(tdu / 256);
			this.buffer[17] = (byte)(tdu % 256);
			this.buffer[18] = 79;
			this.buffer[19] = 152;
			this.buffer[22] = 0;
			this.buffer[23] = 1;
			// The data length is recorded even when the data itself travels after the header.
			this.buffer[24] = (byte)(this.dataLen / 256);
			this.buffer[25] = (byte)(this.dataLen % 256);
			this.buffer[27] = 34;
			// Both bytes get the same value: 4 when anoEnabled is off, otherwise the session's ANO
			// flags.
			if (!sa.anoEnabled)
			{
				this.buffer[32] = this.buffer[33] = 4;
			}
			else
			{
				this.buffer[32] = this.buffer[33] = (byte)((sbyte)sa.getANOFlags());
			}
			if (!this.connDataOflow && this.dataLen > 0)
			{
				java.lang.String.instancehelper_getBytes(this.data, 0, this.dataLen, this.buffer, 34);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal override void send()
		{
			// The base send writes the header first. Overflowed connect data then follows as raw
			// bytes on the session output stream and is flushed.
			base.send();
			if (this.connDataOflow)
			{
				byte[] dataBytes = new byte[this.dataLen];
				java.lang.String.instancehelper_getBytes(this.data, 0, this.dataLen, dataBytes, 0);
				this.sAtts.nsOutputStream.write(dataBytes);
				this.sAtts.nsOutputStream.flush();
			}
		}

		private bool connDataOflow;
	}
}
