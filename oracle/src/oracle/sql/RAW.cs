/*
 * Holds raw bytes in the base Datum storage and converts between them and text. Strings enter in
 * one of two ways. newRAW reads a string as hex digits through hexString2Bytes, while oldRAW and
 * the obsolete object constructor take one ISO8859_1 byte per character. The stream and reader
 * views render each stored byte as two hex characters through DBConversion.
 */
using java.lang;

namespace oracle.sql
{
	public class RAW : Datum
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RAW()
		{
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Obsolete]
		public RAW(object obj) : this()
		{
			// A byte array is stored as given; strings become one byte per character; any other
			// type is reported through DBError.check_error with the object.
			if (obj is byte[])
			{
				setShareBytes((byte[])obj);
			}
			else if (obj is string)
			{
				string str = (string)obj;
				byte[] value = null;
				try
				{
					// ISO8859_1 maps each character up to U+00FF to one byte, so "AB" gives 0x41
					// 0x42.
					value = java.lang.String.instancehelper_getBytes(str, "ISO8859_1");
				}
				catch (java.io.UnsupportedEncodingException)
				{
					oracle.jdbc.dbaccess.DBError.throwSqlException(109, "ISO8859_1 character encoding not found");
				}
				setShareBytes(value);
			}
			else
			{
				oracle.jdbc.dbaccess.DBError.check_error(59, obj);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RAW(byte[] barr) : base(barr)
		{
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int hexDigit2Nibble(char ch)
		{
			// Character.digit accepts 0-9, a-f and A-F in radix 16 and returns -1 for anything
			// else.
			int k = java.lang.Character.digit(ch, 16);
			if (k == -1)
			{
				string message = new java.lang.StringBuffer("Invalid hex digit: ").append(ch).toString();

				throw new java.sql.SQLException(message);
			}
			return k;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] hexString2Bytes(string str)
		{
			// Two characters make one byte. With an odd length, the first character becomes a byte
			// of its own, so "ABC" gives 0x0A 0xBC. A character that is not a hex digit throws
			// SQLException.
			int length = java.lang.String.instancehelper_length(str);
			char[] hexChars = new char[length];
			java.lang.String.instancehelper_getChars(str, 0, length, hexChars, 0);
			int byteIndex = 0;
			int charIndex = 0;
			if (length == 0)
			{
				// Empty input returns a new empty array before the length arithmetic runs.
				return new byte[0];
			}
			byte[] bytes = ((length % 2 <= 0) ? new byte[length / 2] : new byte[(length + 1) / 2]);
			if (length % 2 > 0)
			{
				bytes[byteIndex++] = (byte)hexDigit2Nibble(hexChars[charIndex++]);
			}
			while (byteIndex < bytes.Length)
			{
				// The high nibble is read first because the operands of | are evaluated left to
				// right, so "1F" gives 0x1F.
				bytes[byteIndex++] = (byte)(hexDigit2Nibble(hexChars[charIndex++]) << 4 | hexDigit2Nibble(hexChars[charIndex++]));
			}
			return bytes;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.InputStream asciiStreamValue()
		{
			// n stored bytes become 2n hex characters and then 2n ASCII bytes, so two bytes give a
			// four-byte stream.
			int length = (int)getLength();
			char[] hexChars = new char[length * 2];
			byte[] rawBytes = shareBytes();
			oracle.jdbc.dbaccess.DBConversion.RAWBytesToHexChars(rawBytes, length, hexChars);
			byte[] asciiBytes = new byte[length * 2];
			oracle.jdbc.dbaccess.DBConversion.javaCharsToAsciiBytes(hexChars, length * 2, asciiBytes);
			return new java.io.ByteArrayInputStream(asciiBytes);
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.InputStream binaryStreamValue()
		{
			return getStream();
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.io.Reader characterStreamValue()
		{
			// Same hex rendering as asciiStreamValue, handed out as characters instead of ASCII
			// bytes.
			int length = (int)getLength();
			char[] buffer = new char[length * 2];
			byte[] bytes = shareBytes();
			oracle.jdbc.dbaccess.DBConversion.RAWBytesToHexChars(bytes, length, buffer);
			return new java.io.CharArrayReader(buffer);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool isConvertibleTo(java.lang.Class c)
		{
			string name = c.getName();
			// Only these three class names match exactly.
			if (java.lang.String.instancehelper_compareTo(name, "java.lang.String") == 0 || java.lang.String.instancehelper_compareTo(name, "java.io.InputStream") == 0 || java.lang.String.instancehelper_compareTo(name, "java.io.Reader") == 0)
			{
				return true;
			}
			return false;
		}

		public override object makeJdbcArray(int i)
		{
			int[] dimensions = new int[1]
			{
				i
			};
			// Builds a one-dimensional array of i byte[] slots, each null.
			return (byte[][])IKVM.Runtime.ByteCodeHelper.multianewarray(typeof(byte[][]).TypeHandle, dimensions);
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RAW newRAW(object obj)
		{
			RAW result;
			if (obj is string)
			{
				// Hex reading: "0A" gives the single byte 10, whereas oldRAW turns "0A" into two
				// bytes, 0x30 0x41.
				result = new RAW(hexString2Bytes((string)obj));
			}
			else
			{
				result = new RAW(obj);
			}
			return result;
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RAW oldRAW(object obj)
		{
			if (obj is string)
			{
				string st = (string)obj;
				byte[] value = null;
				try
				{
					value = java.lang.String.instancehelper_getBytes(st, "ISO8859_1");
				}
				catch (java.io.UnsupportedEncodingException)
				{
					oracle.jdbc.dbaccess.DBError.throwSqlException(109, "ISO8859_1 character encoding not found");
				}
				return new RAW(value);
			}
			// Non-string values go to the obsolete constructor, which stores byte arrays and
			// rejects other types.
			return new RAW(obj);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string stringValue()
		{
			// The text form comes from RepConversion.bArray2String over getBytes.
			return oracle.jdbc.util.RepConversion.bArray2String(getBytes());
		}

		/// <exception cref="java.sql.SQLException"></exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object toJdbc()
		{
			// Hands JDBC the byte array returned by getBytes.
			return getBytes();
		}
	}
}
