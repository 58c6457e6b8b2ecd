/*
 * Streams the bytes of a BLOB or BFILE by pulling chunkSize-byte pieces into the inherited buffer
 * as they are needed. lob_offset holds the 1-based LOB position of the first byte after the
 * buffered chunk. needBytes refills buf once pos reaches count, and sets endOfStream after a short
 * read. mark records the position of the next unread byte; reset rewinds lob_offset to it and
 * discards the buffer. skip uses up buffered bytes first, then moves lob_offset without reading,
 * bounded by the LOB length.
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
	public class OracleBlobInputStream : OracleBufferedStream
	{
		/// <summary>
		/// LOB offsets are 1-based, so offset must be at least 1. size goes to the base class as
		/// the buffer size. markedByte starts at -1 so reset fails until mark has been called.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 127, 233, 159, 103, 231, 160, 169, 140, 176, 103, 104, 231, 38 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BFILE bfile, int size, long offset) : base(size)
		{
			this.endOfStream = false;
			if (bfile == null || size <= 0 || offset < 1)
			{
				throw new IllegalArgumentException("Illegal Arguments");
			}
			else
			{
				this.lob = bfile;
				this.markedByte = -1L;
				this.lob_offset = offset;
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 162, 168, 254, 61, 226, 69, 129, 230, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void ensureOpen()
		{
			// Called first by reset, needBytes and skip. For a closed stream, DBError raises error
			// 57 as a SQLException, which is then handed to SQLToIOException to match the
			// IOException this method declares.
			try
			{
				if (closed)
				{
					DBError.check_error(57, null);
				}
			}
			catch (SQLException sqlException)
			{
				DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 245, 134, 106, 144, 108, 108, 231, 43 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void reset()
		{
			this.ensureOpen();
			if (this.markedByte < 0)
			{
				throw new IOException("Mark invalid or stream not marked.");
			}
			else
			{
				// Setting pos to count makes the buffer look used up, so the next needBytes reads
				// again from markedByte. endOfStream is cleared because a short read made after
				// the mark may have set it.
				this.lob_offset = this.markedByte;
				this.pos = this.count;
				this.endOfStream = false;
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 11, 236, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BLOB blob, int size) : this(blob, size, 1)
		{
		}

		public override bool markSupported()
		{
			return true;
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 108, 134, 145, 139, 205, 63, 9, 162, 191, 9, 149, 169, 103, 116, 182, 129, 230, 43, 226, 88, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool needBytes()
		{
			this.ensureOpen();
			if (this.pos >= this.count)
			{
				if (!this.endOfStream)
				{
					try
					{
						// lob holds either a BLOB or a BFILE, so the cast picks the matching
						// getBytes. Each reads up to chunkSize bytes at lob_offset into buf and
						// returns how many arrived.
						if (!(this.lob is BLOB))
						{
							this.count = ((BFILE)this.lob).getBytes(this.lob_offset, this.chunkSize, this.buf);
						}
						else
						{
							this.count = ((BLOB)this.lob).getBytes(this.lob_offset, this.chunkSize, this.buf);
						}
						// A short read means the end of the LOB was reached, so later calls stop
						// without another read. For example, with chunkSize 4096 and 1000 bytes
						// left, count is 1000 and endOfStream is set.
						if (this.count < this.chunkSize)
						{
							this.endOfStream = true;
						}
						if (this.count > 0)
						{
							this.pos = 0;
							this.lob_offset += this.count;
							return true;
						}
					}
					catch (SQLException sqlException)
					{
						DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
					}
				}
				// Reached when endOfStream was already set, when the read returned no bytes, or
				// after a caught SQLException.
				return false;
			}
			else
			{
				return true;
			}
		}

		internal long lob_offset;

		internal Datum lob;

		internal long markedByte;

		internal bool endOfStream;

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 40, 233, 159, 190, 231, 160, 82, 140, 144, 103, 104, 231, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BLOB blob, int size, long offset) : base(size)
		{
			this.endOfStream = false;
			if (blob == null || size <= 0 || offset < 1)
			{
				throw new IllegalArgumentException("Illegal Arguments");
			}
			else
			{
				this.lob = blob;
				this.markedByte = -1L;
				this.lob_offset = offset;
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 100, 236, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BFILE bfile, int size) : this(bfile, size, 1)
		{
		}

		/// <summary>
		/// The chunk size comes from the connection's default, so a null bfile fails on
		/// getConnection before the argument check in the delegated constructor.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 72, 98, 112, 2, 7 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BFILE bfile) : this(bfile, bfile.getConnection().db_access.getDefaultStreamChunkSize(), 1)
		{
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 159, 175, 98, 112, 2, 7 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobInputStream(BLOB blob) : this(blob, blob.getConnection().db_access.getDefaultStreamChunkSize(), 1)
		{
		}

		[LineNumberTableAttribute(new byte[] { 160, 221, 100, 144, 252, 47 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void mark(int readLimit)
		{
			if (readLimit < 0)
			{
				throw new IllegalArgumentException("Read-ahead limit < 0");
			}
			else
			{
				// Since lob_offset already points past the buffered chunk, subtracting count and
				// adding pos gives the position of the next unread byte. For example, a 10-byte
				// chunk read from offset 1 leaves lob_offset at 11; with pos 3 the mark is 11 - 10
				// + 3 = 4.
				this.markedByte = this.lob_offset - this.count + this.pos;
				return;
			}
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 161, 24, 134, 131, 145, 112, 228, 61, 229, 71, 113, 140, 163, 109, 59, 162, 155, 134, 112, 230, 61, 226, 71, 110, 250, 48, 226, 83, 129, 230, 43, 226, 88 })]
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
					// Bytes left after the buffer are length - lob_offset + 1. For example, length
					// 100 and lob_offset 91 leave 10 bytes. A larger skip stops lob_offset at
					// length + 1 and returns the shorter total.
					long remaining = (!(this.lob is BLOB) ? ((BFILE)this.lob).length() : ((BLOB)this.lob).length()) - this.lob_offset + 1;
					if (remaining >= n - skipped)
					{
						this.lob_offset += n - skipped;
						skipped += n - skipped;
						return skipped;
					}
					else
					{
						this.lob_offset += remaining;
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
	}
}
