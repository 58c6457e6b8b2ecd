using System;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.net.ns
{
	[SourceFile(null), Implements(new string[] { "oracle.net.ns.SQLnetDef" })]
	public class Packet : java.lang.Object, SQLnetDef
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Packet(SessionAtts sa) : base()
		{
			this.sAtts = sa;
		}

		// Allocates a packet of i1 bytes with the length big-endian in bytes 0 and 1, type in byte
		// 4 and flags in byte 5; 300 gives 0x01 and 0x2C.
		protected internal virtual void createBuffer(int i1, int i2, int i3)
		{
			this.buffer = new byte[i1];
			this.buffer[0] = unchecked((byte)(sbyte)(i1 / 256));
			this.buffer[1] = unchecked((byte)(sbyte)(i1 % 256));
			this.buffer[5] = unchecked((byte)(sbyte)i3);
			this.buffer[4] = unchecked((byte)(sbyte)i2);
		}

		// Shares the buffer array rather than copying it, so subclasses read the bytes just
		// received.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Packet(Packet p) : this(p.sAtts)
		{
			this.length = p.length;
			this.type = p.type;
			this.flags = p.flags;
			this.dataLen = p.dataLen;
			this.dataOff = p.dataOff;
			this.buffer = p.buffer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void dump(byte[] barr, int i1, int i2)
		{
			int bLen = 0;
			java.lang.System.@out.println("Packet dump");
			java.lang.System.@out.println(new java.lang.StringBuffer("buffer.length=").append(barr.@Length).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("offset       =").append(i1).toString());
			java.lang.System.@out.println(new java.lang.StringBuffer("len          =").append(i2).toString());
			for (int i = i1;
			i < i2;
			i += 8) 
			{
				java.lang.System.@out.print("|");
				for (int j = 0;
				j < 8 && bLen < i2 - 1;
				j++) 
				{
					bLen = i + j;
					oracle.net.nl.RepConversion.printInHex(barr[bLen]);
					java.lang.System.@out.print(" ");
				}
				java.lang.System.@out.println("|");
			}
			java.lang.System.@out.println("finish dump");
		}

		[Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void extractData()
		{
			// Data must start after the 8-byte header.
			if (this.dataLen < 0 || this.dataOff < 8) 
			{
				throw new NetException(1);
			}
			if (this.dataLen <= 0) 
			{
				this.data = java.lang.String.newhelper();
			}
			else 
			{
				// When the packet holds bytes past the header, the data is taken from this packet;
				// otherwise it is read from the session input stream as a following data packet.
				if (this.length > this.dataOff) 
				{
					this.data = java.lang.String.newhelper(this.buffer, 0, this.dataOff, this.dataLen);
				}
				else 
				{
					byte[] morebytes = new byte[this.dataLen];
					// read(byte[]) fills the whole array or returns -1, so a non-negative result
					// means dataLen bytes arrived.
					if (this.sAtts.nsInputStream.read(morebytes) < 0) 
					{
						throw new NetException(0);
					}
					this.data = java.lang.String.newhelper(morebytes, 0);
				}
			}
		}

		protected internal virtual string getData()
		{
			return this.data;
		}

		[Throws(new string[] { "java.io.IOException", "oracle.net.ns.NetException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void receive()
		{
			// total counts across both loops, so after the header the body read starts at offset 8
			// and the header bytes are kept in place.
			int total = 0;
			int mySDU = this.sAtts.getSDU();
			byte[] header = new byte[8];
			while (total < header.@Length) 
			{
				// Adding a -1 end-of-stream result can still leave total positive, so the check
				// only catches a read that brings the running total to 0 or below.
				if ((total += this.sAtts.ntInputStream.read(header, total, header.@Length - total)) <= 0) 
				{
					throw new NetException(0);
				}
			}
			// Header bytes are unsigned here, so the length is 0 to 65535 before the checks below.
			this.length = header[0];
			this.length <<= 8;
			this.length |= header[1];
			this.type = (sbyte)header[4];
			this.flags = (sbyte)header[5];
			// Types above 19 are rejected; negative values from the sbyte cast pass this test.
			if (this.type > 19) 
			{
				throw new NetException(204);
			}
			// A packet may not exceed 4086 bytes nor the negotiated SDU; shorter than 8 cannot
			// hold its own header.
			if (this.length > 4086 || this.length > mySDU) 
			{
				throw new NetException(203);
			}
			if (this.length < 8) 
			{
				throw new NetException(207);
			}
			// createBuffer rewrites bytes 0, 1, 4 and 5 from the parsed values, so only bytes 2,
			// 3, 6 and 7 of the received header are lost.
			this.createBuffer(this.length, this.type, this.flags);
			while (total < this.buffer.@Length) 
			{
				if ((total += this.sAtts.ntInputStream.read(this.buffer, total, this.buffer.@Length - total)) <= 0) 
				{
					throw new NetException(0);
				}
			}
		}

		[Throws(new string[] { "java.io.IOException" }), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void send()
		{
			this.sAtts.ntOutputStream.write(this.buffer, 0, this.buffer.@Length);
		}

		// Fields
		private int buffer2send;

		protected internal int length;

		public int type;

		protected internal int flags;

		protected internal int dataLen;

		protected internal int dataOff;

		protected internal string data;

		protected internal byte[] buffer;

		public SessionAtts sAtts;
	}
}
