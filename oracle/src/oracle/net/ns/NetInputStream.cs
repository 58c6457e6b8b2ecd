using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	/// <summary>
	/// Reads a session's inbound byte stream by pulling packets off the transport; only data
	/// packets supply bytes, markers end the read with a break.
	/// </summary>
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class NetInputStream : java.io.InputStream, SQLnetDef
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException", "oracle.net.ns.BreakNetException" })]
		public override int read(byte[] barr)
		{
			return this.read(barr, 0, barr.@Length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NetInputStream(SessionAtts sa)
		{
			this.tmpBuf = new byte[1];
			this.sAtts = sa;
			this.packet = new Packet(sa);
		}

		[Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException", "oracle.net.ns.BreakNetException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void getNextPacket()
		{
			// Once the session is flagged at end of data, no further packet is received.
			if (this.sAtts.dataEOF) 
			{
				throw new NetException(202);
			}
			// Pending outbound bytes are sent before waiting for a reply, so the peer is not left
			// waiting on a request still held in the output buffer.
			if (this.sAtts.nsOutputStream.available() > 0) 
			{
				this.sAtts.nsOutputStream.flush();
			}
			this.packet.receive();
			this.processPacket();
		}

		[Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException", "oracle.net.ns.BreakNetException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void processPacket()
		{
			switch (this.packet.type)
			{
				// Type 6 carries data; the new DataPacket replaces the previous one, which the
				// read loop only does after it is drained.
				case 6:
					this.daPkt = new DataPacket(this.packet);
					break;
				case 12:
					this.mkPkt = new MarkerPacket(this.packet);
					// The break/reset choice is stored on the session before throwing, because the
					// exception itself carries only the error number.
					this.sAtts.onBreakReset = this.mkPkt.isBreakPkt();
					throw new BreakNetException(500);
				default:
					throw new NetException(205);
			}
		}

		// Loops until exactly i2 bytes are copied, spanning as many packets as needed; it never
		// returns a short count except -1.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException", "oracle.net.ns.BreakNetException" })]
		public override int read(byte[] barr, int i1, int i2)
		{
			int bLen = 0;
			try 
			{
				do
				{
					// A null daPkt means no packet has been read yet; an empty one means the
					// current packet is used up.
					if (this.daPkt == null || this.daPkt.availableBytesToRead <= 0) 
					{
						this.getNextPacket();
					}
					bLen += this.daPkt.getDataFromBuffer(barr, i1 + bLen, i2 - bLen);
				}
				while (bLen < i2);
			}
			catch (NetException e)
			{
				// Error number 0 is the transport end-of-stream signal from Packet.receive, turned
				// into the stream's -1; bytes already copied in this call are dropped.
				if (e.getErrorNumber() == 0) 
				{
					return - 1;
				}
				throw;
			}
			return bLen;
		}

		[Throws(new string[] { "java.io.IOException" })]
		public override int available()
		{
			// Counts only what is left in the current packet, and fails before the first packet
			// has been read.
			return this.daPkt.availableBytesToRead;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException", "oracle.net.ns.BreakNetException" })]
		public override int read()
		{
			int ch = default(int);
			if (this.read(this.tmpBuf) < 0) 
			{
				ch = - 1;
			}
			else 
			{
				// The byte is widened through the byte type, so it is 0 to 255 and cannot be
				// confused with -1.
				ch = this.tmpBuf[0];
			}
			return ch;
		}

		// Fields
		protected internal Packet packet;

		protected internal DataPacket daPkt;

		protected internal MarkerPacket mkPkt;

		protected internal SessionAtts sAtts;

		private byte[] tmpBuf;
	}
}
