/*
 * Reads characters from a CLOB in chunks, starting at a 1-based offset, through a char buffer. The
 * characters still unread in buf are those from pos up to count, and lob_offset is the CLOB
 * position just after the last chunk fetched. needChars refills the buffer with getChars when it
 * is used up, and writeChars copies out of it, so read alternates the two calls. mark records an
 * absolute CLOB position from these fields, and reset and skip move lob_offset, which sets where
 * the next fetch starts.
 */
using System;
namespace oracle.jdbc.driver
{
	using java.io;
	using java.sql;
	using oracle.jdbc.dbaccess;
	using oracle.sql;
	public class OracleClobReader : Reader
	{
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobReader(CLOB clob, int i) : this(clob, i, 1L)
		{
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobReader(CLOB clob, int i, long l) 
		{
			// The connection is read here as well as in the field setup, so a CLOB without a
			// connection is rejected before its members are used.
			if (clob == null || i <= 0 || clob.getConnection() == null || l < 1L)
			{
				throw new global::java.lang.IllegalArgumentException("Illegal Arguments");
			}
			this.@db_access = clob.getConnection().db_access;
			this.@db_conversion = clob.getConnection().conversion;
			this.@clob = clob;
			this.@lob_offset = l;
			this.@markedChar = -1L;
			this.@buf = new char[i];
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
		protected internal virtual bool needChars()
		{
			this.ensureOpen();
			// Fetches only when every buffered character has been consumed; otherwise it returns
			// true at once.
			if (this.@pos >= this.@count)
			{
				if (!this.@endOfStream)
				{
					try
					{
						this.@count = this.@clob.getChars(this.@lob_offset, this.@chunkSize, this.@buf);
						// A fetch shorter than the chunk size means the CLOB has no more data, so
						// later calls stop asking for more.
						if (this.@count < this.@chunkSize)
						{
							this.@endOfStream = true;
						}
						// A zero-length fetch leaves pos and lob_offset unchanged and ends up
						// returning false.
						if (this.@count > 0)
						{
							this.@pos = 0;
							this.@lob_offset += this.@count;
							return true;
						}
					}
					catch (global::java.sql.SQLException ex)
					{
						oracle.jdbc.dbaccess.DBError.SQLToIOException(ex);
					}
				}
				return false;
			}
			return true;
		}
		protected internal virtual int writeChars(char[] charr, int i1, int i2)
		{
			// Copies at most the characters still buffered and returns how many it copied.
			int i = global::java.lang.Math.min(i2, this.@count - this.@pos);
			global::System.Array.Copy(this.@buf, this.@pos, charr, i1, i);
			this.@pos += i;
			return i;
		}
		[IKVM.Attributes.Throws("java.sql.SQLException")]
		public OracleClobReader(CLOB clob) : this(clob, clob.getConnection().db_access.getDefaultStreamChunkSize() / 3)
		{
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void close()
		{
			this.@isClosed = true;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void mark(int i)
		{
			if (i < 0)
			{
				throw new global::java.lang.IllegalArgumentException("Read-ahead limit < 0");
			}
			// The mark is the CLOB position of the next unread character: after a 10-char fetch
			// from offset 1 (lob_offset 11) with 4 read, the mark is 11 - 10 + 4 = 5. The
			// read-ahead limit is only checked for being negative.
			this.@markedChar = this.@lob_offset - this.@count + this.@pos;
		}
		public override bool markSupported()
		{
			return true;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override int read(char[] charr, int i1, int i2)
		{
			this.ensureOpen();
			// Returns -1 only when no character is available at the start; otherwise it returns
			// the number read, which can be fewer than requested at the end of the CLOB.
			if (!this.needChars())
			{
				return -1;
			}
			int i = i1;
			int j = i + global::java.lang.Math.min(i2, charr.Length - i1);
			i += this.writeChars(charr, i, j - i);
			while (i < j && this.needChars())
			{
				i += this.writeChars(charr, i, j - i);
			}
			return i - i1;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override bool ready()
		{
			this.ensureOpen();
			// Only buffered characters count as ready; this makes no CLOB call.
			return this.@pos < this.@count;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override void reset()
		{
			this.ensureOpen();
			if (this.@markedChar < 0L)
			{
				throw new global::java.io.IOException("Mark invalid or stream not marked.");
			}
			this.@lob_offset = this.@markedChar;
			// Setting pos to count discards the buffer, so the next read fetches again from the
			// marked position, and clearing endOfStream allows that fetch.
			this.@pos = this.@count;
			this.@endOfStream = false;
		}
		[IKVM.Attributes.Throws("java.io.IOException")]
		public override long skip(long l)
		{
			this.ensureOpen();
			long skipped = 0L;
			// A skip that fits within the buffered characters moves pos only and makes no CLOB
			// call.
			if (this.@count - this.@pos >= l)
			{
				this.@pos = (int)(this.@pos + l);
				skipped += l;
			}
			else
			{
				skipped += this.@count - this.@pos;
				this.@pos = this.@count;
				try
				{
					// Characters from lob_offset to the end: with a length of 100 and lob_offset
					// 41 this gives 60, and a skip is capped to that.
					long remaining = this.@clob.length() - this.@lob_offset + 1L;
					if (remaining >= l - skipped)
					{
						this.@lob_offset += l - skipped;
						skipped += l - skipped;
					}
					else
					{
						this.@lob_offset += remaining;
						skipped += remaining;
					}
				}
				catch (global::java.sql.SQLException ex)
				{
					oracle.jdbc.dbaccess.DBError.SQLToIOException(ex);
				}
			}
			return skipped;
		}
		internal oracle.sql.CLOB clob;
		internal oracle.jdbc.dbaccess.DBAccess db_access;
		internal oracle.jdbc.dbaccess.DBConversion db_conversion;
		internal long lob_offset;
		internal long markedChar;
		internal char[] buf;
		internal int pos;
		internal int count;
		internal int chunkSize;
		internal bool isClosed;
		internal bool endOfStream;
	}
}
