/*
 * Decodes bytes from an `InputStream` into characters for a `Reader`, with the kind of decoding
 * chosen by conversion code 8 or 9. Code 8 turns raw bytes into hex characters, and code 9 decodes
 * them with the `DBConversion` CHAR or NCHAR routine, depending on the form-of-use value.
 * `needChars` refills the character buffer `buf` only when it is empty, and carries any incomplete
 * byte sequence to the front of `byteBuf` for the next read. `read` copies characters out through
 * `writeChars` and refills as needed, and every public entry point first checks that the reader is
 * still open.
 */
using System;

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using oracle.jdbc.dbaccess;



namespace oracle.jdbc.driver
{
	public class OracleConversionReader : java.io.Reader
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 173, 233, 80, 99, 99, 99, 99, 99, 135,
			103, 103, 103, 114, 135, 135, 167, 0, 132, 112,
			143, 162, 231, 12, 104, 112, 143, 133, 2, 14,
			72, 171, 130, 104, 105, 51, 194
		})]
		[Throws(new string[]{
			"java.sql.SQLException"
		})]
		public OracleConversionReader(oracle.jdbc.dbaccess.DBConversion dbc, java.io.InputStream @is, int i)
		{
			// Any other code, or a missing converter or stream, is rejected with DBError code 68
			// before any state is set.
			if (dbc == null || @is == null || (i != 8 && i != 9))
			{
				DBError.throwSqlException(68);
			}
			db_conversion = dbc;
			conversion = i;
			istream = @is;
			pos = count = 0;
			numUnconvertedBytes = 0;
			isClosed = false;
			if (i == 8)
			{
				// For code 8, `byteBuf` is half the size of `buf`.
				byteBuf = new byte[2048];
				buf = new char[CHUNK_SIZE];
			}
			else if (i == 9)
			{
				byteBuf = new byte[CHUNK_SIZE];
				buf = new char[CHUNK_SIZE];
			}
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setFormOfUse(short s)
		{
			csform = s;
		}
		
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 13, 199, 234, 61, 216, 69, 144, 230, 43
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void  ensureOpen()
		{
			try
			{
				if (isClosed)
				{
					// Every operation on a closed reader ends here with DBError code 57.
					DBError.check_error(57, null);
				}
			}
			catch (java.sql.SQLException e)
			{
				DBError.SQLToIOException(e);
			}
		}
		

		[LineNumberTable(new byte[]
		{
			160, 70, 134, 177, 139, 204, 102, 14, 37, 231,
			12, 164, 104, 104, 129, 106, 255, 3, 144, 0,
			8, 104, 107, 107, 98, 108, 240, 139, 98, 157,
			164, 226, 231, 12, 164
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		protected internal virtual bool needChars()
		{
			ensureOpen();
			// Refills only when all buffered characters have been consumed; otherwise it returns
			// true at once.
			if (pos >= count)
			{
				if (!endOfStream)
				{
					try
					{
						// New bytes go after the carried bytes, so a partly received character can
						// be completed.
						int bytesRead = istream.read(byteBuf, numUnconvertedBytes, byteBuf.Length - numUnconvertedBytes);
						if (bytesRead == - 1)
						{
							endOfStream = true;
							istream.close();
							if (numUnconvertedBytes != 0)
							{
								DBError.throwSqlException(55);
							}
						}
						// At end of input with nothing carried, this leaves -1, so the block below
						// is skipped and false is returned.
						bytesRead += numUnconvertedBytes;
						if (bytesRead > 0)
						{
							switch (conversion)
							{
							case 8:
								count = DBConversion.RAWBytesToHexChars(byteBuf, bytesRead, buf);

							    break;
							case 9:
							{
								// The one-element array goes in holding the bytes available and
								// comes back holding how many trailing bytes were left undecoded.
								int[] numUncBytes = new int[]
							    {
							        bytesRead
							    };
							    if (csform == 2)
							    {
							        count = db_conversion.NCHARBytesToJavaChars(byteBuf, numUncBytes, buf);
							    }
							    else
							    {
							        count = db_conversion.CHARBytesToJavaChars(byteBuf, numUncBytes, buf);
							    }
							    numUnconvertedBytes = numUncBytes[0];
							    // For example, with 4096 bytes and 1 left over, byte 4095 becomes
							    // byte 0 for the next refill.
							    for (int i = 0; i < numUnconvertedBytes; i++)
							        byteBuf[i] = byteBuf[bytesRead - numUnconvertedBytes + i];
							    break;
							}
							default:
								DBError.throwSqlException(23);
							    break;
							}
							// If nothing was decoded, the method reads again so that carried-over
							// bytes can be completed.
							if (count > 0)
							{
								pos = 0;
								return true;
							}
							return needChars();
						}
					}
					catch (java.sql.SQLException e)
					{
						DBError.SQLToIOException(e);
					}
				}
				return false;
			}
			return true;
		}
		
		[LineNumberTable(new byte[]
		{
			160, 159, 132, 107, 108, 238, 78
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual int writeChars(char[] charr, int i1, int i2)
		{
			// For example, with `count` 50, `pos` 45 and a request of 20, it copies 5 and leaves
			// `pos` at 50.
			int copied = System.Math.Min(i2, count - pos);
			Array.Copy(buf, pos, charr, i1, copied);
			pos += copied;
			return copied;
		}
		
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 243, 136, 103, 237, 46
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  close()
		{
			if (!isClosed)
			{
				isClosed = true;
				// The flag makes a repeated `close` do nothing, so the stream is closed at most
				// once.
				istream.close();
			}
		}
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 175, 98, 187, 147, 142, 130, 14, 252, 207,
			127, 8, 255, 0, 16, 104, 204
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int read(char[] charr, int i1, int i2)
		{
			ensureOpen();
			if (!needChars())
			{
				return - 1;
			}
			int offset = i1;
			// The request is clamped to the space left in the array; for example, an array of
			// length 10 with offset 4 and a length of 100 gives an end of 10.
			int end = offset + System.Math.Min(i2, charr.Length - i1);
			offset += writeChars(charr, offset, end - offset);
			while (offset < end && needChars())
			{
				offset += writeChars(charr, offset, end - offset);
            }
			return offset - i1;
		}
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 204, 230, 78
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool ready()
		{
			ensureOpen();
			// Reports only characters already decoded; it never reads from the stream to decide.
			return pos < count;
		}
		
		internal const int CHUNK_SIZE = 4096;
		
		
		internal oracle.jdbc.dbaccess.DBConversion db_conversion;
		
		
		internal int conversion;
		
		
		internal java.io.InputStream istream;
		
		
		internal char[] buf;
		
		
		internal byte[] byteBuf;
		
		
		internal int pos;
		
		
		internal int count;
		
		
		/// <summary>
		/// Length of the undecoded tail at the start of `byteBuf`, which is kept between refills.
		/// </summary>
		internal int numUnconvertedBytes;
		
		
		internal bool isClosed;
		
		
		internal bool endOfStream;
		
		
		private short csform;
	}
}
