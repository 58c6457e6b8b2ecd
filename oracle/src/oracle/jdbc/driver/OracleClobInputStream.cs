/*
 * Reads a CLOB as a byte stream. Each refill pulls up to chunkSize characters into m_charBuf with
 * getChars and copies each one into a byte slot of the inherited buf. m_lobOffset is the 1-based
 * character position just past the buffered chunk. m_endOfStream stops further reads after a short
 * chunk. mark, reset and skip all work in this character space, the same way as in the BLOB
 * stream.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.io;
using global::java.lang;
using global::java.sql;
using global::oracle.jdbc.dbaccess;
using global::oracle.sql;

namespace oracle.jdbc.driver
{
	public class OracleClobInputStream : OracleBufferedStream
	{
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 28, 233, 80, 140, 144, 103, 103, 104, 103, 236, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleClobInputStream(CLOB clob, int size, long offset) : base(size)
		{
			// Offsets are 1-based character positions, so offset must be at least 1. m_charBuf
			// gets size slots, the same size passed to the base class.
			if (clob == null || size <= 0 || offset < 1)
			{
				throw new IllegalArgumentException("Illegal Arguments");
			}
			else
			{
				this.m_lobOffset = offset;
				this.m_clob = clob;
				this.m_markedByte = -1L;
				this.m_endOfStream = false;
				this.m_charBuf = new char[size];
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 65, 168, 254, 61, 226, 69, 129, 230, 41 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void ensureOpen()
		{
			try
			{
				if (this.closed)
				{
					DBError.check_error(57, null);
				}
			}
			catch (SQLException sqlException)
			{
				// For a closed stream, DBError raises error 57, and the SQLException is handed to
				// SQLToIOException because this method declares only IOException.
				DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 147, 134, 106, 144, 108, 108, 231, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void reset()
		{
			this.ensureOpen();
			if (this.m_markedByte < 0)
			{
				throw new IOException("Mark invalid or stream not marked.");
			}
			else
			{
				this.m_lobOffset = this.m_markedByte;
				// Setting pos to count discards the buffer, so the next needBytes rereads from the
				// marked character. m_endOfStream is cleared in case a short read after the mark
				// set it.
				this.pos = this.count;
				this.m_endOfStream = false;
				return;
			}
		}

		/// <summary>
		/// A null clob fails on getConnection before the delegated constructor's argument check.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 159, 170, 27 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleClobInputStream(CLOB clob) : this(clob, clob.getConnection().db_access.getDefaultStreamChunkSize(), 1)
		{
		}

		public override bool markSupported()
		{
			return true;
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 76, 134, 145, 139, 255, 4, 69, 159, 3, 149, 137, 103, 116, 182, 129, 230, 46, 226, 85, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool needBytes()
		{
			this.ensureOpen();
			if (this.pos >= this.count)
			{
				if (!this.m_endOfStream)
				{
					try
					{
						// count is a number of characters. The byte buffer gets one slot per
						// character, so buffer positions and m_lobOffset stay in step.
						this.count = this.m_clob.getChars(this.m_lobOffset, this.chunkSize, this.m_charBuf);
						for (int i = 0; i < this.count; i = i + 1)
						{
							this.buf[i] = (byte)this.m_charBuf[i];
						}
						// A short chunk marks the end. For example, with chunkSize 4096 and 300
						// characters left, count is 300, the flag is set, and the next empty
						// buffer returns false.
						if (this.count < this.chunkSize)
						{
							this.m_endOfStream = true;
						}
						if (this.count > 0)
						{
							this.pos = 0;
							this.m_lobOffset += this.count;
							return true;
						}
					}
					catch (SQLException sqlException)
					{
						DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
					}
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		[LineNumberTableAttribute(new byte[] { 160, 123, 100, 144, 252, 47 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void mark(int readLimit)
		{
			if (readLimit < 0)
			{
				throw new IllegalArgumentException("Read-ahead limit < 0");
			}
			else
			{
				// This is the character position of the next unread slot. For example, a
				// 10-character chunk read from offset 1 leaves m_lobOffset at 11; with pos 7 the
				// mark is 11 - 10 + 7 = 8.
				this.m_markedByte = this.m_lobOffset - this.count + this.pos;
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 182, 134, 131, 145, 112, 228, 61, 229, 71, 113, 140, 131, 150, 134, 112, 230, 61, 226, 71, 110, 250, 52, 226, 79, 129, 230, 47, 226, 84 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override long skip(long n)
		{
			this.ensureOpen();
			long skipped = 0;
			if (this.count - this.pos >= n)
			{
				this.pos = (int)(this.pos + n);
				skipped += n;
			}
			else
			{
				skipped += this.count - this.pos;
				this.pos = this.count;
				try
				{
					// Characters left after the buffer are length - m_lobOffset + 1. For example,
					// length 50 and m_lobOffset 41 leave 10. A larger request moves m_lobOffset to
					// 51 and returns only what was skipped.
					long remaining = this.m_clob.length() - this.m_lobOffset + 1;
					if (remaining >= n - skipped)
					{
						this.m_lobOffset += n - skipped;
						skipped += n - skipped;
						return skipped;
					}
					else
					{
						this.m_lobOffset += remaining;
						skipped += remaining;
					}
				}
				catch (SQLException sqlException)
				{
					DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
				}
			}
			return skipped;
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 2, 12 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleClobInputStream(CLOB clob, int size) : this(clob, size, 1)
		{
		}

		protected internal long m_lobOffset;

		protected internal CLOB m_clob;

		protected internal long m_markedByte;

		protected internal bool m_endOfStream;

		protected internal char[] m_charBuf;
	}
}
