using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	/// <summary>
	/// Buffers outbound bytes into one DataPacket and sends it whenever it fills, on flush or on
	/// close.
	/// </summary>
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class NetOutputStream : java.io.OutputStream, SQLnetDef
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void flush()
		{
			// Sends whatever is buffered with data flag 0, even when nothing has been written.
			this.daPkt.send(0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void write(byte[] barr)
		{
			this.write(barr, 0, barr.@Length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NetOutputStream(SessionAtts sa)
		{
			this.tmpBuf = new byte[1];
			this.sAtts = sa;
			this.daPkt = new DataPacket(sa);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NetOutputStream(SessionAtts sa, int i)
		{
			this.tmpBuf = new byte[1];
			this.sAtts = sa;
			this.daPkt = new DataPacket(sa, i);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void close()
		{
			// Close sends the final packet with flag 64 rather than 0; the transport is not closed
			// here.
			this.daPkt.send(64);
		}

		[Throws(new string[] { "java.io.IOException" })]
		public virtual int available()
		{
			return this.daPkt.availableBytesToSend;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void write(byte[] barr, int i1, int i2)
		{
			int lenSent = 0;
			// Each pass copies as much as fits in the packet; a full packet is sent at once so the
			// loop can keep filling.
			while (i2 > lenSent) 
			{
				lenSent += this.daPkt.putDataInBuffer(barr, i1 + lenSent, i2 - lenSent);
				if (this.daPkt.isBufferFull) 
				{
					// Flag 32 marks a full packet sent while more of this write remains; the
					// packet that completes the write gets 0. With 5000 bytes and room for 2000,
					// sends carry 32, 32, and the last 1000 stay buffered until flush.
					int dataFlag = i2 <= lenSent ? 0 : 32;
					this.daPkt.send(dataFlag);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void write(int i)
		{
			this.tmpBuf[0] = (byte)i;
			this.write(this.tmpBuf);
		}

		// Fields
		protected internal DataPacket daPkt;

		protected internal SessionAtts sAtts;

		private byte[] tmpBuf;
	}
}
