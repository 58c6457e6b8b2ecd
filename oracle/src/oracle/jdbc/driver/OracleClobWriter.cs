/*
 * Buffers characters written to it and stores them in a CLOB as strings, starting at a 1-based
 * character offset. Characters collect in charBuf until chunkSize of them are pending or flush or
 * close is called. flushBuffer then writes them with putString at lob_offset and advances the
 * offset by the number of characters written. write, flush, close and flushBuffer all lock the
 * Writer's lock object, so calls from several threads do not interleave inside the buffer.
 */
using System;
namespace oracle.jdbc.driver
{
	using java.io;
	using java.sql;
	using oracle.jdbc.dbaccess;
	using oracle.sql;
	public class OracleClobWriter : Writer
	{
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobWriter(CLOB clob, int i) : this(clob, i, 1L)
		{
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobWriter(CLOB clob, int i, long l) 
		{
			// The start offset must be at least 1, the chunk size positive, and the CLOB must have
			// a connection.
			if (clob == null || i <= 0 || clob.getConnection() == null || l < 1L)
			{
				throw new global::java.lang.IllegalArgumentException("Illegal Arguments");
			}
			this.@db_access = clob.getConnection().db_access;
			this.@db_conversion = clob.getConnection().conversion;
			this.@clob = clob;
			this.@lob_offset = l;
			this.@charBuf = new char[i];
			// Sized at three bytes per buffered character.
			this.@nativeBuf = new byte[i * 3];
			@count = 0;
			this.@pos = 0;
			this.@chunkSize = i;
			this.@isClosed = false;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		internal virtual void ensureOpen()
		{
			try
			{
				if (this.@isClosed)
				{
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
			// flushBuffer is also called while write, flush or close hold this lock; C# locks are
			// reentrant, so taking it again does not block.
			lock (this.@lock)
			{
				try
				{
					if (this.@count > 0)
					{
						this.@clob.putString((int)this.@lob_offset, new string(this.@charBuf, 0, this.@count));
						// The offset advances by the number of characters buffered, not by a value
						// returned from putString.
						this.@lob_offset += this.@count;
						this.@count = 0;
					}
				}
				catch (global::java.sql.SQLException ex)
				{
					oracle.jdbc.dbaccess.DBError.SQLToIOException(ex);
				}
			}
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobWriter(CLOB clob) : this(clob, clob.getConnection().db_access.getDefaultStreamChunkSize() / 3, 1L)
		{
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void close()
		{
			lock (this.@lock)
			{
				// close flushes without calling ensureOpen, so closing twice is allowed and the
				// second close writes nothing.
				this.flushBuffer();
				this.@isClosed = true;
			}
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void flush()
		{
			lock (this.@lock)
			{
				this.ensureOpen();
				this.flushBuffer();
			}
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void write(char[] charr, int i1, int i2)
		{
			lock (this.@lock)
			{
				this.ensureOpen();
				int i = i1;
				// Clamps the length to the end of the array, as in the other stream classes.
				int j = i + global::java.lang.Math.min(i2, charr.Length - i1);
				while (i < j)
				{
					int i3 = global::java.lang.Math.min(this.@chunkSize - this.@count, j - i);
					global::System.Array.Copy(charr, i, this.@charBuf, this.@count, i3);
					i += i3;
					this.@count += i3;
					// The buffer is flushed as soon as it fills, so between calls it never holds a
					// full chunk.
					if (this.@count >= this.@chunkSize)
					{
						this.flushBuffer();
					}
				}
			}
		}
		internal oracle.jdbc.dbaccess.DBAccess db_access;
		internal oracle.jdbc.dbaccess.DBConversion db_conversion;
		internal oracle.sql.CLOB clob;
		internal long lob_offset;
		internal char[] charBuf;
		internal byte[] nativeBuf;
		internal int pos;
		internal int count;
		internal int chunkSize;
		internal bool isClosed;
	}
}
