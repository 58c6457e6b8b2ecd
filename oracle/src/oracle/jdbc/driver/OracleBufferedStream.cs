/*
 * Serves bytes from an internal chunk buffer `buf`, where `pos` is the next unread index and
 * `count` is the number of valid bytes. The reading methods never touch a source directly; they
 * call `needBytes`, which a subclass must override to refill `buf`, set `count`, reset `pos` and
 * report whether data remains. `read`, `read(byte[],int,int)` and `skip` then take bytes out of
 * the buffer through `writeBytes` or `flushBytes`, and refill as often as the request needs.
 * Closing only sets a flag, after which reads report end of stream, and mark/reset is not
 * supported.
 */
using java.lang;
using java.sql;

using System;
using Array = System.Array;

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;



namespace oracle.jdbc.driver
{
	public class OracleBufferedStream:java.io.InputStream
	{
		[LineNumberTable(81)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public virtual bool needBytes()
		{
			// The base version cannot refill anything, so any read through a bare instance of this
			// class ends in this exception.
			throw new java.io.IOException("You should not call this method");
		}
		
		[LineNumberTable(new byte[]
		{
			159, 166, 232, 76, 103, 103, 103, 103, 236, 48
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleBufferedStream(int i)
		{
			pos = 0;
			count = 0;
			closed = false;
			chunkSize = i;
			buf = new byte[i];
		}
		
		[LineNumberTable(new byte[]
		{
			63, 222, 130, 112, 163
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override int available()
		{
			if (closed || isNull())
			{
				return 0;
			}
			// Counts only the bytes already buffered, not what the underlying source still holds.
			return count - pos;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  mark(int i)
		{
		}
		
		public override bool markSupported()
		{
			return false;
		}
		
		
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			61, 219, 6, 255, 1, 88, 98, 236, 70, 163
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override int read()
		{
			if (closed || isNull())
			{
				return - 1;
			}
			if (needBytes())
			{
				// C# `byte` is unsigned, so the result is 0 to 255 and can never be confused with
				// the -1 end marker.
				return buf[pos++];
			}
			return - 1;
		}
		
		[LineNumberTable(193)]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override void  reset()
		{
			throw new java.io.IOException("mark/reset not supported");
		}
		
		
		[LineNumberTable(131)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override int read(byte[] barr)
		{
			return read(barr, 0, barr.Length);
		}
		
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public virtual bool isNull()
		{
			return false;
		}
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override void  close()
		{
			closed = true;
		}
		
		
		[LineNumberTable(new byte[]
		{
			158, 196, 191, 106, 49, 238, 74, 105, 175, 234,
			73, 255, 3, 23, 159, 1, 23, 108, 127, 5,
			254, 114, 227, 0, 88, 130, 117
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override int read(byte[] barr, int i1, int i2)
		{
			int offset = i1;
			if (closed || isNull())
			{
				return - 1;
			}
			int end;
			// A length larger than the whole destination array is cut down to the array's length.
			if (i2 > barr.Length)
			{
				end = offset + barr.Length;
			}
			else
			{
				end = offset + i2;
			}
			// Returns -1 only when no bytes at all are available at the start; a later exhausted
			// refill just ends the loop with a short count.
			if (!needBytes())
			{
				return - 1;
			}
			offset += writeBytes(barr, offset, end - offset);
			// Refills and copies until the requested range is full or `needBytes` reports no more
			// data. For example, with 10 bytes buffered and 25 requested from a 4096-byte chunk
			// source, the first copy takes 10, a refill follows and the loop copies 15 more.
			for (; offset < end && needBytes(); offset += writeBytes(barr, offset, end - offset))
			{
			}
			return offset - i1;
		}
		
		
		[LineNumberTable(new byte[]
		{
			158, 184, 220, 129, 131, 137, 98, 174, 130, 117,
			31, 203, 2
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public virtual long skip(int i)
		{
			int skipped = 0;
			int toSkip = i;
			if (closed || isNull())
			{
				return - 1L;
			}
			if (!needBytes())
			{
				return - 1L;
			}
			while (skipped < toSkip && needBytes())
			{
				// Each pass discards at most what is buffered, so a skip larger than one chunk
				// takes several refills.
				skipped += flushBytes(toSkip - skipped);
			}
			return skipped;
		}
		
		[LineNumberTable(new byte[]
		{
			34, 246, 127, 2, 110
		})]
		public virtual int flushBytes(int i)
		{
			// Moves `pos` forward by the smaller of the request and the buffered bytes, without
			// copying anything.
			int skipped = i <= count - pos?i:count - pos;
			pos += skipped;
			return skipped;
		}
		
		[LineNumberTable(new byte[]
		{
			42, 255, 127, 2, 110
		})]
		public virtual int writeBytes(byte[] barr, int i1, int i2)
		{
			// Copies the smaller of the request and what is buffered; with `count` 10, `pos` 4 and
			// a request of 8, it copies 6 and leaves `pos` at 10.
			int copied = i2 <= count - pos?i2:count - pos;
			Array.Copy(buf, pos, barr, i1, copied);
			pos += copied;
			return copied;
		}
		
		
		/// <summary>
		/// Sized once by the constructor to `chunkSize`; subclasses refill it in place.
		/// </summary>
		internal byte[] buf;
		
		
		internal int pos;
		
		
		/// <summary>
		/// Number of valid bytes in `buf`; bytes at or after this index are stale.
		/// </summary>
		internal int count;
		
		
		internal bool closed;
		
		
		internal int chunkSize;
	}
}
