/*
 * Collects bytes written to a BLOB in buf and writes them with BLOB.putBytes, starting at a
 * 1-based lob_offset. flushBuffer sends the filled part of buf, advances lob_offset by the count
 * putBytes returns, and empties the buffer. flush and close push out whatever is still buffered.
 * close then sets isClosed, so later calls reach the closed-stream error in ensureOpen.
 */
using System;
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
	public class OracleBlobOutputStream : OutputStream
	{
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 190, 168, 254, 61, 226, 69, 129, 230, 41 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void ensureOpen()
		{
			try
			{
				if (this.isClosed)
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
		[LineNumberTableAttribute(new byte[] { 160, 147, 204, 143, 108, 116, 255, 1, 60, 226, 71, 159, 6, 253, 51, 226, 80, 129, 230, 30 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void flushBuffer()
		{
			try
			{
				if (this.count <= 0)
				{
				}
				else if (this.count >= this.buf.Length)
				{
					// lob_offset advances by what putBytes returns, so the next flush continues
					// right after the bytes just written.
					this.lob_offset += this.blob.putBytes(this.lob_offset, this.buf);
					this.count = 0;
				}
				else
				{
					// putBytes takes a whole array, so a partly filled buffer is first copied into
					// one of exactly count bytes. Without this, stale bytes past count would be
					// written as well.
					byte[] data = new byte[this.count];
					ByteCodeHelper.arraycopy_primitive_1(this.buf, 0, data, 0, this.count);
					this.lob_offset += this.blob.putBytes(this.lob_offset, data);
					this.count = 0;
				}
			}
			catch (SQLException sqlException)
			{
				DBError.SQLToIOException(ByteCodeHelper.MapException<SQLException>(sqlException, ByteCodeHelper.MapFlags.NoRemapping));
			}
		}

		/// <summary>
		/// A null blob fails on getConnection before the argument check in the delegated
		/// constructor.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 159, 175, 25 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobOutputStream(BLOB blob) : this(blob, blob.getConnection().db_access.getDefaultStreamChunkSize())
		{
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 124, 102, 231, 49 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void close()
		{
			// close does not call ensureOpen. Closing a second time therefore only repeats a flush
			// with nothing buffered, which makes no putBytes call.
			this.flushBuffer();
			this.isClosed = true;
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 160, 99, 134, 232, 48 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void flush()
		{
			this.ensureOpen();
			this.flushBuffer();
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 90, 134, 111, 134, 252, 45 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void write(int value)
		{
			this.ensureOpen();
			// The flush happens before the byte is stored, so after this call buf can stay full
			// until the next write, flush or close.
			if (this.count >= this.buf.Length)
			{
				this.flushBuffer();
			}
			this.buf[this.count++] = (byte)value;
		}

		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		[LineNumberTableAttribute(new byte[] { 122, 134, 98, 141, 130, 150, 148, 100, 142, 110, 230, 54, 228, 77 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void write(byte[] data, int offset, int length)
		{
			this.ensureOpen();
			int index = offset;
			// length is clamped to the bytes data actually holds past offset. For example, a
			// 10-byte array with offset 4 and length 20 gives end = 4 + 6 = 10.
			int end = index + global::java.lang.Math.min(length, data.Length - offset);
			while (index < end)
			{
				// Each pass copies as much as fits in the free space, and a buffer that fills is
				// flushed at once. A long array therefore goes out in bufSize-sized pieces.
				int chunk = global::java.lang.Math.min(this.bufSize - this.count, end - index);
				ByteCodeHelper.arraycopy_primitive_1(data, index, this.buf, this.count, chunk);
				index = index + chunk;
				this.count = this.count + chunk;
				if (this.count >= this.bufSize)
				{
					this.flushBuffer();
				}
			}
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 9, 236, 61 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobOutputStream(BLOB blob, int size) : this(blob, size, 1)
		{
		}

		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[LineNumberTableAttribute(new byte[] { 37, 232, 80, 99, 100, 133, 176, 103, 135, 108, 103, 135, 231, 29 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBlobOutputStream(BLOB blob, int size, long offset)
		{
			// offset is a 1-based LOB position, so it must be at least 1. size fixes the buffer
			// capacity, and bufSize keeps the same value.
			if (blob == null || size <= 0 || offset < 1)
			{
				throw new IllegalArgumentException("Illegal Arguments");
			}
			else
			{
				this.blob = blob;
				this.lob_offset = offset;
				this.buf = new byte[size];
				this.count = 0;
				this.bufSize = size;
				this.isClosed = false;
				return;
			}
		}

		internal long lob_offset;

		internal BLOB blob;

		internal byte[] buf;

		internal int count;

		internal int bufSize;

		internal bool isClosed;
	}
}
