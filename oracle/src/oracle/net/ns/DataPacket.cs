/*
 * Moves payload through a buffer with a 10-byte header, using pktOffset as a cursor past that
 * header. For sending, the buffer is sized to the SDU or a given size, and putDataInBuffer copies
 * in as much as fits. send then writes the flags and length, writes the bytes up to the cursor to
 * the transport stream, and resets the cursor. For receiving, the Packet constructor reads the
 * flags and notes end of data, and getDataFromBuffer copies payload out in caller-sized pieces.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.net.ns
{
	[Implements(new string[]
	{
		"oracle.net.ns.SQLnetDef"
	})]
	[SourceFile("DataPacket.java")]
	public class DataPacket : Packet, SQLnetDef
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataPacket(SessionAtts sa, int i) : base(sa)
		{
			this.isBufferFull = false;
			this.isBufferEmpty = false;
			this.availableBytesToSend = 0;
			this.availableBytesToRead = 0;
			this.initialize(i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void initialize(int i)
		{
			// Payload capacity is the buffer size minus the header, so i = 2048 gives a dataLen of
			// 2038.
			this.dataOff = this.pktOffset = 10;
			this.dataLen = i - this.dataOff;
			this.dataFlags = 0;
			this.createBuffer(i, 6, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal virtual void send(int i)
		{
			// Flags go in bytes 8–9 and the length in bytes 0–1. Only bytes up to pktOffset are
			// written, then the cursor returns to 10 so the buffer can be refilled.
			this.buffer[8] = (byte)(i / 256);
			this.buffer[9] = (byte)(i % 256);
			this.setBufferLength(this.pktOffset);
			this.sAtts.ntOutputStream.write(this.buffer, 0, this.pktOffset);
			this.pktOffset = 10;
			this.availableBytesToSend = 0;
			this.isBufferFull = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"oracle.net.ns.NetException"
		})]
		protected internal virtual void setBufferLength(int i)
		{
			// A length larger than the buffer is rejected with NetException error 1 before
			// anything is written.
			if (i > this.buffer.Length)
			{
				int errNumber = 1;
				throw new NetException(errNumber);
			}
			this.buffer[0] = (byte)(i / 256);
			this.buffer[1] = (byte)(i % 256);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataPacket(Packet p) : base(p)
		{
			this.isBufferFull = false;
			this.isBufferEmpty = false;
			this.availableBytesToSend = 0;
			this.availableBytesToRead = 0;
			this.dataOff = this.pktOffset = 10;
			this.dataLen = this.length - this.dataOff;
			this.dataFlags = this.buffer[8];
			this.dataFlags <<= 8;
			this.dataFlags |= this.buffer[9];
			// Flag bit 64 marks end of data, which is recorded on the shared session attributes.
			if ((this.dataFlags & 64) != 0)
			{
				this.sAtts.dataEOF = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataPacket(SessionAtts sa) : this(sa, sa.getSDU())
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"oracle.net.ns.NetException"
		})]
		protected internal virtual int getDataFromBuffer(byte[] barr, int i1, int i2)
		{
			// Copies at most i2 bytes, fewer if less remains past the cursor. For example, length
			// 100, pktOffset 90 and i2 50 copy 10 bytes.
			int count = (this.length - this.pktOffset > i2) ? i2 : (this.length - this.pktOffset);
			if (count < 0 || this.pktOffset > this.buffer.Length)
			{
				int errNumber = 1;
				throw new NetException(errNumber);
			}
			if (count > 0)
			{
				java.lang.System.arraycopy(this.buffer, this.pktOffset, barr, i1, count);
				this.pktOffset += count;
				this.isBufferEmpty = (this.pktOffset == this.buffer.Length);
				// This counts the payload bytes still unread after the cursor.
				this.availableBytesToRead = this.dataOff + this.dataLen - this.pktOffset;
			}
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal virtual int putDataInBuffer(byte[] barr, int i1, int i2)
		{
			// This uses the same clamp against buffer capacity and returns the number of bytes
			// accepted, which is less than i2 once the buffer fills.
			int count = (this.buffer.Length - this.pktOffset > i2) ? i2 : (this.buffer.Length - this.pktOffset);
			if (count < 0 || this.pktOffset > this.buffer.Length)
			{
				throw new java.io.IOException("Assertion Failed");
			}
			if (count > 0)
			{
				java.lang.System.arraycopy(barr, i1, this.buffer, this.pktOffset, count);
				this.pktOffset += count;
				this.isBufferFull = (this.pktOffset == this.buffer.Length);
				// Only bytes past the header count as sendable, so the count is 0 while the cursor
				// sits at the header end.
				this.availableBytesToSend = ((this.dataOff >= this.pktOffset) ? 0 : (this.pktOffset - this.dataOff));
			}
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal override void send()
		{
			// A plain send uses zero data flags.
			this.send(0);
		}

		internal const bool DEBUG2 = false;

		protected internal int pktOffset;

		protected internal int dataFlags;

		protected internal bool isBufferFull;

		protected internal bool isBufferEmpty;

		protected internal int availableBytesToSend;

		protected internal int availableBytesToRead;
	}
}
