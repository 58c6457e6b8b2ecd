/*
 * Buffers bytes written to it and stores them in a CLOB as characters, starting at a 1-based
 * character offset. Bytes collect in m_buf until it fills or flush or close is called. flushBuffer
 * then widens each byte to a char, writes the run with putChars at m_lobOffset and advances the
 * offset by the count that call returns. After close sets m_isClosed, write and flush fail through
 * ensureOpen.
 */
using System;
namespace oracle.jdbc.driver
{
	using java.io;
	using java.sql;
	using oracle.jdbc.dbaccess;
	using oracle.sql;
	public class OracleClobOutputStream : OutputStream
	{
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobOutputStream(CLOB clob, int i) : this(clob, i, 1L)
		{
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobOutputStream(CLOB clob, int i, long l) 
		{
			// Offsets are 1-based, so the start offset must be at least 1, and the buffer must
			// hold at least one byte.
			if (clob == null || i <= 0 || l < 1L)
			{
				throw new global::java.lang.IllegalArgumentException("Illegal Arguments");
			}
			this.@m_clob = clob;
			this.@m_lobOffset = l;
			this.@m_buf = new byte[i];
			this.@m_count = 0;
			this.@m_bufSize = i;
			this.@m_isClosed = false;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		internal virtual void ensureOpen()
		{
			try
			{
				if (this.@m_isClosed)
				{
					// Any SQLException raised here is passed to SQLToIOException, so callers see
					// the IOException that OutputStream methods declare.
					oracle.jdbc.dbaccess.DBError.check_error(57, null);
				}
			}
			catch (global::java.sql.SQLException ex)
			{
				oracle.jdbc.dbaccess.DBError.SQLToIOException(ex);
			}
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		private void flushBuffer()
		{
			try
			{
				// An empty buffer makes no CLOB call, so calling close twice or flushing with
				// nothing pending does nothing.
				if (this.@m_count > 0)
				{
					char[] chars = new char[this.@m_count];
					for (int i = 0; i < this.@m_count; i++)
					{
						// Each byte is widened without sign extension, so bytes 0x80 to 0xFF become
						// chars U+0080 to U+00FF.
						chars[i] = (char)this.@m_buf[i];
					}
					this.@m_lobOffset += this.@m_clob.putChars(this.@m_lobOffset, chars);
					// The count is reset only after putChars returns; if it fails, the pending
					// bytes stay in the buffer.
					this.@m_count = 0;
				}
			}
			catch (global::java.sql.SQLException ex)
			{
				oracle.jdbc.dbaccess.DBError.SQLToIOException(ex);
			}
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobOutputStream(CLOB clob) : this(clob, clob.getConnection().db_access.getDefaultStreamChunkSize(), 1L)
		{
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void close()
		{
			// close does not call ensureOpen, so closing an already closed stream is allowed.
			this.flushBuffer();
			this.@m_isClosed = true;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void flush()
		{
			this.ensureOpen();
			this.flushBuffer();
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void write(int i)
		{
			this.ensureOpen();
			// A full buffer is flushed before the new byte is stored, not after, so after this
			// call the buffer may sit full until the next write or flush.
			if (this.@m_count >= this.@m_buf.Length)
			{
				this.flushBuffer();
			}
			this.@m_buf[this.@m_count++] = (byte)i;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void write(byte[] barr, int i1, int i2)
		{
			this.ensureOpen();
			int i = i1;
			// Clamps the length to the end of the array: with 10 elements, offset 8 and length 5,
			// j is 10 and only 2 bytes are copied.
			int j = i + global::java.lang.Math.min(i2, barr.Length - i1);
			while (i < j)
			{
				// Copies whatever fits in the free buffer space; with a 4-byte buffer holding 3
				// and 6 bytes to write, it copies 1 and flushes, copies 4 and flushes, then copies
				// the last 1.
				int i3 = global::java.lang.Math.min(this.@m_bufSize - this.@m_count, j - i);
				global::System.Array.Copy(barr, i, this.@m_buf, this.@m_count, i3);
				i += i3;
				this.@m_count += i3;
				if (this.@m_count >= this.@m_bufSize)
				{
					this.flushBuffer();
				}
			}
		}
		internal long m_lobOffset;
		internal oracle.sql.CLOB m_clob;
		internal byte[] m_buf;
		internal int m_count;
		internal int m_bufSize;
		internal bool m_isClosed;
	}
}
