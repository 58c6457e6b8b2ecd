/*
 * Adapts either a byte `InputStream` or a character `Reader` into a byte stream by filling the
 * inherited `buf` with converted data on each `needBytes` call. The integer conversion code picks
 * the sizes of the staging buffers `convbuf` (raw input bytes) and `java_chars` (intermediate
 * characters), and also which `DBConversion` routines turn the input into output bytes.
 * `needBytes` serves buffered bytes first, then refills from the stream if one was given and
 * otherwise from the reader. An optional `max_size` caps the total amount taken from the source,
 * and `numUnconvertedBytes` carries an incomplete trailing byte sequence to the front of `convbuf`
 * so that the next read can finish it.
 */
using System;

using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;

using oracle.jdbc.dbaccess;



namespace oracle.jdbc.driver
{
	public class OracleConversionInputStream : OracleBufferedStream
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 182, 237, 80, 103, 103, 103, 103, 103, 103,
			159, 166, 44, 232
		})]
		public OracleConversionInputStream(oracle.jdbc.dbaccess.DBConversion dbc, java.io.InputStream @is, int i):base(CHUNK_SIZE)
		{
			istream = @is;
			conversion = i;
			converter = dbc;
			max_size = 0;
			total_size = 0;
			numUnconvertedBytes = 0;
			endOfStream = false;
			// Buffer sizes are tied to each code's conversion path: for codes 1 and 3, output of
			// up to 4096 bytes is produced from smaller staging buffers.
			switch (i)
			{
			case 0:
				java_chars = new char[CHUNK_SIZE];
				convbuf = new byte[CHUNK_SIZE];
				break;
			case 1:
				convbuf = new byte[2048];
				java_chars = new char[2048];
				break;
			case 2:
				convbuf = new byte[2048];
				java_chars = new char[CHUNK_SIZE];
				break;
			case 3:
				convbuf = new byte[1024];
				java_chars = new char[2048];
				break;
			case 4:
			{
				int numOfChars = CHUNK_SIZE;
				int maxCharSize = converter.getMaxCharbyteSize();
				// For example, if `getMaxCharbyteSize` returns 4, this gives 1024 characters and a
				// 2048-byte `convbuf`.
				int maxChars = (maxCharSize == - 1) ? - numOfChars : numOfChars / maxCharSize;
				convbuf = new byte[maxChars * 2];
				java_chars = new char[maxChars];
				break;
			}
			case 5:
				if (converter.isUcs2CharSet())
				{
					convbuf = new byte[2048];
					java_chars = new char[2048];
				}
				else
				{
					convbuf = new byte[CHUNK_SIZE];
					java_chars = new char[CHUNK_SIZE];
				}
				break;
			// Only `java_chars` is allocated; the reader path for code 7 encodes those characters
			// straight into `buf`.
			case 7:
			{
				int numOfChars = CHUNK_SIZE;
				int maxCharSize = converter.getMaxCharbyteSize();
				int maxChars = (maxCharSize == - 1) ? - numOfChars : numOfChars / maxCharSize;
				java_chars = new char[maxChars];
				break;
			}
			default:
				convbuf = new byte[CHUNK_SIZE];
				java_chars = new char[CHUNK_SIZE];
				break;
			}
		}
		
		[LineNumberTable(new byte[]
		{
			94, 235, 80, 104, 231, 42
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleConversionInputStream(oracle.jdbc.dbaccess.DBConversion dbc, java.io.InputStream @is, int i1, int i2):this(dbc, @is, i1)
		{
			// A `max_size` of 0 means no limit; otherwise it caps the characters or bytes taken
			// from the source across all refills.
			max_size = i2;
			total_size = 0;
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 67, 235, 81, 103, 104, 231, 40
		})]
		public OracleConversionInputStream(oracle.jdbc.dbaccess.DBConversion dbc, java.io.Reader r, int i1, int i2):this(dbc, null, i1)
		{
			// The chained constructor got a null stream, so `needBytes` takes the reader path for
			// this instance.
			reader = r;
			max_size = i2;
			total_size = 0;
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFormOfUse(short s)
		{
			// In the reader path with code 7, a value of 2 selects NCHAR encoding and any other
			// value selects CHAR encoding.
			csform = s;
		}
		
		
		[LineNumberTable(new byte[]
		{
			160, 112, 104, 104, 100, 104, 100, 172, 230, 71,
			102, 102, 104, 105, 104, 127, 0, 104, 104, 11,
			111, 146, 19, 231, 97, 113, 137, 255, 0, 2,
			49, 104, 104, 147, 107, 99, 100, 182, 242
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public virtual bool needBytesFromReader()
		{
			try
			{
				int charsToRead;
				if (max_size == 0)
				{
					charsToRead = java_chars.Length;
				}
				else
				{
					// For example, with `max_size` 5000, 4096 already read and a 4096-character
					// array, only 904 characters are requested.
					charsToRead = java.lang.Math.min(max_size - total_size, java_chars.Length);
				}
				// Reaching the cap closes both the reader and this stream, so later calls to
				// `needBytes` return false at once.
				if (charsToRead <= 0)
				{
					reader.close();
					close();
					return false;
				}
				int charsRead = reader.read(java_chars, 0, charsToRead);
				if (charsRead == - 1)
				{
					reader.close();
					close();
					return false;
				}
				total_size += charsRead;
				switch (conversion)
				{
				case 7:
					if (csform == 2)
					{
						count = converter.javaCharsToNCHARBytes(java_chars, charsRead, buf);
					}
					else
					{
						count = converter.javaCharsToCHARBytes(java_chars, charsRead, buf);
					}
					break;
				default:
					Array.Copy(convbuf, 0, buf, 0, charsRead);
					count = charsRead;
					break;
				}
			}
			catch (java.sql.SQLException e)
			{
				DBError.SQLToIOException(e);
			}
			// Refilled data always starts at index 0 of `buf`.
			pos = 0;
			return true;
		}
		
		
		[Throws(new string[]{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			161, 4, 104, 104, 100, 117, 191, 71, 114, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool needBytesFromStream()
		{
			// Once the end has been seen, this method never reads from the stream again.
			if (!endOfStream)
			{
				try
				{
					int bytesToRead;
					if (max_size == 0)
					{
						bytesToRead = convbuf.Length;
					}
					else
					{
						bytesToRead = java.lang.Math.min(max_size - total_size, convbuf.Length);
					}
					int bytesRead = 0;
					if (bytesToRead <= 0)
					{
						endOfStream = true;
						istream.close();
						// Bytes still carried when input ends form an incomplete sequence, so
						// DBError code 55 is raised.
						if (numUnconvertedBytes != 0)
						{
							DBError.throwSqlException(55);
						}
					}
					else
					{
						// New bytes are placed after the carried bytes, and the read is limited to
						// the space left in `convbuf`.
						bytesRead = istream.read(convbuf, numUnconvertedBytes, java.lang.Math.min(bytesToRead, convbuf.Length - numUnconvertedBytes));
					}
					if (bytesRead == - 1)
					{
						endOfStream = true;
						istream.close();
						if (numUnconvertedBytes != 0)
						{
							DBError.throwSqlException(55);
						}
					}
					else
					{
						// Only newly read bytes count towards total_size; the carried bytes were
						// already counted when they were first read.
						total_size += bytesRead;
						// From here on `bytesRead` means every byte waiting in `convbuf`, both
						// carried and new.
						bytesRead += numUnconvertedBytes;
					}
					// False only when nothing new arrived and nothing was carried.
					if (bytesRead <= 0)
					{
						return false;
					}
					switch (conversion)
					{
					case 0:
					{
						int[] numUncBytes = new int[]
						{
							bytesRead
						};
						// The one-element array goes in holding the bytes available and comes back
						// holding how many trailing bytes could not be converted yet.
						int numJavaChars = converter.CHARBytesToJavaChars(convbuf, numUncBytes, java_chars);
						numUnconvertedBytes = numUncBytes[0];
						// Moves the unconverted tail to the front; for example, with 4096 bytes
						// and 2 left over, bytes 4094 and 4095 become bytes 0 and 1.
						for (int i = 0; i < numUnconvertedBytes; i++)
						{
							convbuf[i] = convbuf[bytesRead - numUnconvertedBytes + i];
						}
						count = DBConversion.javaCharsToAsciiBytes(java_chars, numJavaChars, buf);
						break;
					}
					case 1:
					{
						int[] numUncBytes = new int[]
						{
							bytesRead
						};
						int numJavaChars = converter.CHARBytesToJavaChars(convbuf, numUncBytes, java_chars);
						numUnconvertedBytes = numUncBytes[0];
						for (int i = 0; i < numUnconvertedBytes; i++)
						{
							convbuf[i] = convbuf[bytesRead - numUnconvertedBytes + i];
						}
						count = DBConversion.javaCharsToUcs2Bytes(java_chars, numJavaChars, buf);
						break;
					}
					case 2:
					{
						// Codes 2 and 3 share this first step and differ only in how the
						// characters are encoded into `buf`.
						int numJavaChars = DBConversion.RAWBytesToHexChars(convbuf, bytesRead, java_chars);
						count = DBConversion.javaCharsToAsciiBytes(java_chars, numJavaChars, buf);
						break;
					}
					case 3:
					{
						int numJavaChars = DBConversion.RAWBytesToHexChars(convbuf, bytesRead, java_chars);
						count = DBConversion.javaCharsToUcs2Bytes(java_chars, numJavaChars, buf);
						break;
					}
					case 4:
					{
						int numJavaChars = DBConversion.ucs2BytesToJavaChars(convbuf, bytesRead, java_chars);
						count = converter.javaCharsToCHARBytes(java_chars, numJavaChars, buf);
						break;
					}
					case 5:
						// The character count passed on is `bytesRead`, so every input byte
						// becomes exactly one character here.
						DBConversion.asciiBytesToJavaChars(convbuf, bytesRead, java_chars);
						count = converter.javaCharsToCHARBytes(java_chars, bytesRead, buf);
						break;
					default:
						// Any other code copies the input bytes into `buf` unchanged.
						Array.Copy(convbuf, 0, buf, 0, bytesRead);
						count = bytesRead;
						break;
					}
				}
				catch (java.sql.SQLException e)
				{
					DBError.SQLToIOException(e);
				}
				pos = 0;
				return true;
			}
			return false;
		}
		
		
		[LineNumberTable(new byte[]
		{
			161, 144, 147, 168, 232, 232, 234
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]{
			"java.io.IOException"
		})]
		public override bool needBytes()
		{
			// The order matters: bytes already buffered are served before any refill, and the
			// stream takes precedence over the reader.
			if (closed)
			{
				return false;
			}
			if (pos < count)
			{
				return true;
			}
			if (istream != null)
			{
				return needBytesFromStream();
			}
			return reader != null && needBytesFromReader();
		}
		
		internal const int CHUNK_SIZE = 4096;
		
		
		internal DBConversion converter;
		
		
		internal int conversion;
		
		
		internal java.io.InputStream istream;
		
		
		internal java.io.Reader reader;
		
		
		/// <summary>
		/// Raw input staging area; its first `numUnconvertedBytes` bytes hold the tail carried over
		/// from the previous refill.
		/// </summary>
		internal byte[] convbuf;
		
		
		internal char[] java_chars;
		
		
		internal int max_size;
		
		
		/// <summary>
		/// Running total taken from the source, compared with `max_size`.
		/// </summary>
		internal int total_size;
		
		
		internal int numUnconvertedBytes;
		
		
		internal bool endOfStream;
		
		
		private short csform;
	}
}
