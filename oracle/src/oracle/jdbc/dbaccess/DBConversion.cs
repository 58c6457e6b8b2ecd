/*
 * Converts between database character encodings and Java chars and strings, keyed by short
 * character-set codes, and passes number and date conversions on to oracle.sql.NUMBER and
 * oracle.sql.DATE. The constructor records the database, access and national codes and builds a
 * CharacterSet object for each. Instance methods then dispatch on m_charSet for CHAR data and on
 * m_dbNCharSet for NCHAR data. ASCII, Latin-1, UCS2/AL16UTF16, UTF8 and AL32UTF8 are coded by hand
 * here, while DBCS_CHARSET goes through m_databaseCs. Errors are raised through
 * DBError.check_error: code 35 for an unknown charset, 37 and 55 for malformed UTF8 and AL32UTF8
 * input, and 39 when an array is too short.
 */
using System;
namespace oracle.jdbc.dbaccess
{
	using IKVM.Attributes;
	
	public class DBConversion:java.lang.Object
	{
		/// <summary>
		/// National character set code; it selects the NCHAR conversions and is the source of
		/// m_databaseNCs.
		/// </summary>
		protected internal short m_dbNCharSet;
		/// <summary>
		/// Also the source of m_databaseCs, which does every DBCS_CHARSET conversion.
		/// </summary>
		protected internal short m_dbCharSet; //character set form which input data comes
		/// <summary>
		/// When this holds DBCS_CHARSET, both directions go through m_databaseCs instead of the
		/// hand-coded routines.
		/// </summary>
		protected internal short m_charSet; //character set into which input data converted
		/// <summary>
		/// Built by CharacterSet.make in the constructor; used for DBCS decoding with
		/// toStringWithReplacement and encoding with convertWithReplacement.
		/// </summary>
		private oracle.sql.CharacterSet m_databaseCs; //database charset object
		
		private oracle.sql.CharacterSet m_databaseNCs; //database NCharset object
		
		/// <summary>
		/// Same object as m_databaseCs when m_charSet is DBCS_CHARSET, otherwise made from
		/// m_charSet.
		/// </summary>
		private oracle.sql.CharacterSet m_accessCs; //data access charset object
		
		/// <summary>
		/// Created lazily on the first DBCS call to asciiBytesToCHARBytes, then reused.
		/// </summary>
		private oracle.sql.CharacterSet m_asciiCs; //ascii character set
		
		/// <summary>
		/// The two negative codes are handled by this class itself: DBCS_CHARSET delegates to
		/// m_databaseCs, and UCS2_CHARSET uses the same big-endian two-byte routines as AL16UTF16.
		/// </summary>
		public const short DBCS_CHARSET = - 1;
		public const short UCS2_CHARSET = - 5;
		public const short ASCII_CHARSET = 1;
		public const short ISO_LATIN_1_CHARSET = 31;
		public const short AL24UTFFSS_CHARSET = 870;
		public const short UTF8_CHARSET = 871;
		public const short AL32UTF8_CHARSET = 873;
		public const short AL16UTF16_CHARSET = 2000;
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int CHARBytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			// Converts the first i bytes with the access charset; stops with an error on a
			// truncated multibyte tail rather than reporting leftovers.
			return charBytesToJavaChars(barr, i, charr, m_charSet);
		}
		
		public virtual bool IsNCharFixedWith()
		{
			// True only for AL16UTF16; a UCS2_CHARSET national code gives false.
			return (m_dbNCharSet == AL16UTF16_CHARSET);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int NCHARBytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			return charBytesToJavaChars(barr, i, charr, m_dbNCharSet);
		}
		
		public virtual short getAccessCharSet()
		{
			// Resolves the DBCS_CHARSET marker to the real database code, so callers never see -1
			// from here unless m_dbCharSet is itself -1.
			if (m_charSet == DBCS_CHARSET)
				return m_dbCharSet;
			else
				return m_charSet;
		}
		
		public virtual int getMaxCharbyteSize()
		{
			// Worst-case bytes per char for the access charset, for example 3 for UTF8 and 4 for
			// the DBCS marker.
			return _getMaxCharbyteSize(m_charSet);
		}
		
		public virtual int getMaxNCharbyteSize()
		{
			return _getMaxCharbyteSize(m_dbNCharSet);
		}
		
		public static bool isCharSetMultibyte(short s)
		{
			// True for UCS2, DBCS, AL24UTFFSS, UTF8 and AL32UTF8; every other code, AL16UTF16
			// included, gives false.
			switch (s)
			{
				
				case UCS2_CHARSET: 
					
				case DBCS_CHARSET: 
					
				case AL24UTFFSS_CHARSET: 
					
				case UTF8_CHARSET: 
					
				case AL32UTF8_CHARSET: 
					return true;

				default: 
					return false;
				
			}
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int javaCharsToCHARBytes(char[] charr, int i, byte[] barr)
		{
			// Encodes i chars with the access charset; returns the number of bytes written.
			return javaCharsToCHARBytes(charr, i, barr, m_charSet);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int javaCharsToNCHARBytes(char[] charr, int i, byte[] barr)
		{
			return javaCharsToCHARBytes(charr, i, barr, m_dbNCharSet);
		}
		
		public static int RAWBytesToHexChars(byte[] barr, int i, char[] charr)
		{
			// Writes two hex chars per byte, high nibble first, so charr must hold 2*i chars and
			// the result is 2*i; for example byte 0xA5 gives the nibbles 0xA and 0x5.
			int j = 0;
			int k = 0;
			for (; j < i; j++)
			{
				// The shift sign-extends through sbyte, but the 0xf mask keeps only the four high
				// bits of the byte.
				charr[k++] = (System.Char) oracle.jdbc.util.RepConversion.nibbleToHex((byte) (((sbyte) barr[j] >> 4) & 0xf));
				charr[k++] = (System.Char) oracle.jdbc.util.RepConversion.nibbleToHex((byte) (((sbyte) barr[j]) & 0xf));
			}
			return k;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int javaCharsToAsciiBytes(char[] charr, int i, byte[] barr)
		{
			// Both arrays must hold i elements; each char keeps only its low 8 bits, so U+00E9
			// becomes 0xE9 and U+0141 becomes 0x41.
			catchCharsLen(charr, i);
			catchBytesLen(barr, i);
			
			for (int j = 0; j < i; j++)
				barr[j] = (byte) (sbyte) charr[j];
			
			return i;
		}
		
		public virtual short getNCharSet()
		{
			return m_dbNCharSet;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int _CHARBytesToJavaChars(byte[] barr, int[] iarr, char[] charr, short charset)
		{
			int new_len = 0;
			
			switch (charset)
			{
				
				case UCS2_CHARSET: 
				case AL16UTF16_CHARSET:
					new_len = ucs2BytesToJavaChars(barr, iarr[0], charr);
					// For example, 7 UCS2 bytes give 3 chars and leave iarr[0] = 1.
					iarr[0] = iarr[0] % 2; //odd trailing byte left unconverted
					
					break;
				
				
				case ASCII_CHARSET: 
					new_len = asciiBytesToJavaChars(barr, iarr[0], charr);
					iarr[0] = 0;
					break;
				
				case ISO_LATIN_1_CHARSET: 
					new_len = asciiBytesToJavaChars(barr, iarr[0], charr);
					iarr[0] = 0;
					break;
				
				case UTF8_CHARSET: 
					// The array overloads of the UTF8 and AL32UTF8 decoders write the leftover
					// count into iarr[0] themselves.
					new_len = utf8BytesToJavaChars(barr, iarr, charr);
					break;
				
				case AL24UTFFSS_CHARSET: 
					new_len = utf8BytesToJavaChars(barr, iarr, charr);
					break;
				
				case AL32UTF8_CHARSET: 
					new_len = al32utf8BytesToJavaChars(barr, iarr, charr);
					break;
				
				case DBCS_CHARSET: 
					new_len = dbCsBytesToJavaChars(barr, iarr[0], charr);
					iarr[0] = 0;
					break;
				
				default: 
					// Any code outside this switch, including an unknown charset argument, is
					// reported through unexpectedCharset.
					unexpectedCharset(m_charSet);
					break;
				
			}
			return new_len;
		}
		
		public virtual int _getMaxCharbyteSize(short charset)
		{
			// Unknown codes fall back to 1 byte per char.
			switch (charset)
			{
				
				case UCS2_CHARSET: 
					return 2;
				
				
				case ASCII_CHARSET: 
					return 1;
				
				case ISO_LATIN_1_CHARSET: 
					return 1;
				
				case UTF8_CHARSET: 
					return 3;
				
				case AL24UTFFSS_CHARSET: 
					return 3;
				
				case AL16UTF16_CHARSET: 
					return 2;
				
				case AL32UTF8_CHARSET: 
					return 4;
				
				case DBCS_CHARSET: 
					return 4;
				
				default: 
					return 1;
				
			}
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int al32utf8BytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			// Wraps the streaming decoder; an incomplete sequence at the end (iarr[0] > 0) is
			// treated as malformed input and raises error 55.
			int[] iarr = new int[1];
			iarr[0] = i;
			
			int j = al32utf8BytesToJavaChars(barr, iarr, charr);
			if (iarr[0] > 0)
				failAL32UTF8Conv();
			return j;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static int al32utf8BytesToJavaChars(byte[] bytes, int[] bytesLen, char[] chars)
		{
			// The byte count is clamped to the array length, and bytesLen[0] is reset to 0 so it
			// becomes non-zero only when a truncated tail is found.
			int bytes_i = bytesLen[0];
			if (bytes_i > bytes.Length)
				bytes_i = bytes.Length;
			int bytes_pos = 0;
			int chars_pos = 0;
			
			bytesLen[0] = 0;
			while (bytes_pos < bytes_i)
			{
				
				// Check out remaining chars storage. 4 bytes will always yield 2 chars
				if (chars_pos >= chars.Length)
					DBError.check_error(39, "al32utf8BytesToJavaChars");
				
				// The high nibble of the lead byte sets the sequence length: 0-7 one byte, 12-13
				// two, 14 three, 15 four; continuation nibbles 8-11 as a lead byte fail.
				switch ((bytes[bytes_pos++] & 0xf0) >> 4)
				{
					
					case 0: 
						
					case 1: 
						
					case 2: 
						
					case 3: 
						
					case 4: 
						
					case 5: 
						
					case 6: 
						
					case 7: 
						// bytes_pos was already advanced, so the lead byte sits at bytes_pos - 1.
						chars[chars_pos++] = (char) (bytes[bytes_pos - 1] & 0xff);
						break;
					
					case 12: 
						
					case 13:  /* 110x xxxx,  10xx xxxx */  {
							// A lead byte with nothing after it is left for the caller: the
							// leftover count includes the lead byte, and setting bytes_pos ends
							// the loop.
							if (bytes_pos >= bytes_i)
							{
								// Worked case: with 5 bytes and a three-byte lead at index 3,
								// bytes_pos is 4 here, so the leftover is 5 - 4 + 1 = 2.
								bytesLen[0] = bytes_i - bytes_pos + 1;
								bytes_pos = bytes_i;
								break;
							}
							int byte2;
							
							byte2 = bytes[bytes_pos++];
							// Every trailing byte must have the form 10xxxxxx.
							if ((byte2 & 0xC0) != 0x80)
								failAL32UTF8Conv();
							
							chars[chars_pos++] = (char) (((bytes[bytes_pos - 2] & 0x1F) << 6) | (byte2 & 0x3F));
							break;
						}
					
					case 14:  {
							if (bytes_pos + 1 >= bytes_i)
							{
								bytesLen[0] = bytes_i - bytes_pos + 1;
								bytes_pos = bytes_i;
								break;
							}
							int byte2;
							
							byte2 = bytes[bytes_pos++];
							int byte3;
							
							byte3 = bytes[bytes_pos++];
							if (((byte2 & 0xC0) != 0x80) || ((byte3 & 0xC0) != 0x80))
								failAL32UTF8Conv();
							
							// Combines 4 + 6 + 6 payload bits into one UTF-16 unit.
							chars[chars_pos++] = (char) (((bytes[bytes_pos - 3] & 0x0F) << 12) | ((byte2 & 0x3F) << 6) | (byte3 & 0x3F));
							
							break;
						}
					
					case 15:  {
							// A four-byte sequence produces a surrogate pair, so two free char
							// slots are needed; this check comes before the truncation test.
							if (chars_pos + 1 >= chars.Length)
								DBError.check_error(39, "al32utf8BytesToJavaChars");
							
							if (bytes_pos + 2 >= bytes_i)
							{
								bytesLen[0] = bytes_i - bytes_pos + 1;
								bytes_pos = bytes_i;
								break;
							}
							int byte2;
							
							byte2 = bytes[bytes_pos++];
							int byte3;
							
							byte3 = bytes[bytes_pos++];
							int byte4;
							byte4 = bytes[bytes_pos++];
							
							if (((byte2 & 0xC0) != 0x80) || ((byte3 & 0xC0) != 0x80) || ((byte4 & 0xC0) != 0x80))
								failAL32UTF8Conv();
							
							// The 5-bit plane number minus 1 gives the 4 bits the high surrogate
							// stores; for example, F0 9F 98 80 yields plane 1, so wwww = 0.
							int wwww = ((bytes[bytes_pos - 4] & 0x7) << 2) | ((byte2 & 0x30) >> 4);
							wwww = (wwww - 1) & 0xF; //must subtract 1 from this value
							int xxxx = (byte2 & 0x0F);
							int yyyyyy = (byte3 & 0x3F);
							int zzzzzz = (byte4 & 0x3F);
							
							// Continuing the example: xxxx = 0xF and yyyyyy = 0x18, giving 0xD83D
							// then 0xDC00 | (8 << 6) = 0xDE00, which is U+1F600.
							chars[chars_pos++] = (char) (0xD800 | (wwww << 6) | (xxxx << 2) | ((yyyyyy & 0x30) >> 4));
							chars[chars_pos++] = (char) (0xDC00 | ((yyyyyy & 0x0F) << 6) | zzzzzz);
							break;
						}
					
					default: 
						failAL32UTF8Conv();
						break;
					
				}
			}
			return chars_pos;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static System.String al32utf8BytesToString(byte[] bytes, int len)
		{
			char[] chars = new char[len];
			// One char per input byte is always enough, since no sequence yields more chars than
			// bytes; a truncated tail raises error 55.
			int chars_count = al32utf8BytesToJavaChars(bytes, len, chars);
			return new System.String(chars, 0, chars_count);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int asciiBytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			// Each byte is zero-extended by byteToChar, so 0xE9 becomes U+00E9; returns i.
			catchBytesLen(barr, i);
			catchCharsLen(charr, i);
			
			for (int j = 0; j < i; j++)
				charr[j] = byteToChar(barr[j]);
			
			return i;
		}
		
		private static char byteToChar(byte b)
		{
			// Masking with 0xff keeps the value in 0-255.
			return (char) (0xff & (0 + b));
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		protected internal static void catchBytesLen(byte[] barr, int i)
		{
			// Error 39 when the requested count is longer than the array.
			if (i > barr.Length)
				DBError.check_error(39, "catchBytesLen");
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		protected internal static void catchCharsLen(char[] charr, int i)
		{
			if (i > charr.Length)
				DBError.check_error(39, "catchCharsLen");
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int charBytesToJavaChars(byte[] barr, int i1, char[] charr, int i2)
		{
			int newlen = 0;
			
			switch (i2)
			{
				
				case UCS2_CHARSET: 
					newlen = ucs2BytesToJavaChars(barr, i1, charr);
					break;
				
				case ASCII_CHARSET: 
					newlen = asciiBytesToJavaChars(barr, i1, charr);
					break;
				
				case ISO_LATIN_1_CHARSET: 
					newlen = asciiBytesToJavaChars(barr, i1, charr);
					break;
				
				case UTF8_CHARSET: 
					newlen = utf8BytesToJavaChars(barr, i1, charr);
					break;
				
				case AL24UTFFSS_CHARSET: 
					newlen = utf8BytesToJavaChars(barr, i1, charr);
					break;
				
				case AL16UTF16_CHARSET: 
					newlen = ucs2BytesToJavaChars(barr, i1, charr);
					break;
				
				case AL32UTF8_CHARSET: 
					newlen = al32utf8BytesToJavaChars(barr, i1, charr);
					break;
				
				case DBCS_CHARSET: 
					newlen = dbCsBytesToJavaChars(barr, i1, charr);
					break;
				
				default: 
					unexpectedCharset(m_charSet);
					break;
				
			}
			return newlen;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int dbCsBytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			int charsInLen = 0;
			catchBytesLen(barr, i);
			
			// Unmappable bytes are decoded with replacement characters, so only a null string,
			// which yields 0, means nothing was produced.
			System.String s = m_databaseCs.toStringWithReplacement(barr, 0, i);
			
			if (s != null)
			{
				
				charsInLen = s.Length;
				// The decoded length can differ from i, so charr is checked against the string
				// length and not the byte count.
				catchCharsLen(charr, charsInLen);
				s.CopyTo(0, charr, 0, charsInLen);
			}
			return charsInLen;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static void failAL32UTF8Conv()
		{
			DBError.check_error(55, "failAL32UTF8Conv");
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static void failUTF8Conv()
		{
			DBError.check_error(37, "failUTF8Conv");
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static int javaCharsToAL32UTF8Bytes(char[] chars, int position, int len, byte[] bytes, int bytes_pos)
		{
			
			// The char range is clamped to the array, but a start position at or past the end of
			// the output fails at once; an empty output array always fails.
			int chars_i = position;
			int chars_d = position + len;
			
			if (chars_i < 0)
				chars_i = 0;
			if (chars_d > chars.Length)
				chars_d = chars.Length;
			if (bytes_pos < 0)
				bytes_pos = 0;
			if (bytes_pos >= bytes.Length)
				failAL32UTF8Conv();
			
			int bytes_i = bytes_pos;
			for (int cpos = chars_i; cpos < chars_d; ++cpos)
			{
				
				int this_char = chars[cpos];
				
				// ASCII is one byte; after each write the buffer must still have room, otherwise
				// error 55.
				if ((this_char >= 0) && (this_char <= 0x7f))
				{
					bytes[bytes_i++] = (byte) (this_char);
					if (bytes_i >= bytes.Length)
						failAL32UTF8Conv();
				}
				else if ((this_char >= 0xD800) && (this_char <= 0xDBFF))
				{
					// A high surrogate followed by a low one becomes one four-byte sequence; a
					// high surrogate with no low surrogate after it writes no bytes.
					if (cpos + 1 < chars_d)
					{
						int next_char;
						next_char = chars[cpos + 1];
						
						if ((next_char >= 0xDC00) && (next_char <= 0xDFFF))
						{
							// High-surrogate bits 6-9 plus 1 restore the 5-bit plane; for D83D and
							// DE00 this gives plane 1 and the bytes F0 9F 98 80.
							int wwww = (((this_char & 0x03C0) >> 6) + 1);
							if (bytes_i + 3 >= bytes.Length)
								failAL32UTF8Conv();
							
							bytes[bytes_i++] = (byte) (((wwww >> 2) & 0x07) | 0xF0);
							bytes[bytes_i++] = (byte) (((wwww & 0x03) << 4) | ((this_char >> 2) & 0x0F) | 0x80);
							bytes[bytes_i++] = (byte) ((((this_char & 0x03) << 4) & 0xff) | (((next_char & 0x3C0) >> 6) & 0xff) | 0x80);
							bytes[bytes_i++] = (byte) ((next_char & 0x3F) | 0x80);
							
							// Skips the low surrogate that was just encoded.
							cpos++; //to move to the next character..
						}
					}
				}
				else if (this_char > 0x7ff)
				{
					// Everything above 0x7FF that is not a high surrogate, lone low surrogates
					// included, takes three bytes.
					if (bytes_i + 2 >= bytes.Length)
						failAL32UTF8Conv();
					
					bytes[bytes_i++] = (byte) (((this_char >> 12) & 0x0f) | 224); //11100000
					bytes[bytes_i++] = (byte) (((this_char >> 6) & 0x3F) | 0x80);
					bytes[bytes_i++] = (byte) ((this_char & 0x3F) | 0x80);
				}
				else
				{
					// 0x80-0x7FF takes two bytes: 110xxxxx 10xxxxxx.
					if (bytes_i + 1 >= bytes.Length)
						failAL32UTF8Conv();
					
					bytes[bytes_i++] = (byte) (((this_char >> 6) & 0x1F) | 192); //11000000
					bytes[bytes_i++] = (byte) ((this_char & 0x3F) | 0x80);
				}
			}
			return bytes_i;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private int javaCharsToCHARBytes(char[] charr, int i, byte[] barr, short formOfUse)
		{
			int len_out = 0;
			
			switch (formOfUse)
			{
				
				case UCS2_CHARSET: 
					len_out = javaCharsToUcs2Bytes(charr, i, barr);
					break;
				
				case ASCII_CHARSET: 
					len_out = javaCharsToAsciiBytes(charr, i, barr);
					break;
				
				case ISO_LATIN_1_CHARSET: 
					len_out = javaCharsToAsciiBytes(charr, i, barr);
					break;
				
				case UTF8_CHARSET: 
					len_out = javaCharsToUtf8Bytes(charr, i, barr);
					break;
				
				case AL24UTFFSS_CHARSET: 
					len_out = javaCharsToUtf8Bytes(charr, i, barr);
					break;
				
				case AL16UTF16_CHARSET: 
					len_out = javaCharsToUcs2Bytes(charr, i, barr);
					break;
				
				case AL32UTF8_CHARSET: 
					// AL32UTF8 always encodes from char 0 into byte 0.
					len_out = javaCharsToAL32UTF8Bytes(charr, 0, i, barr, 0);
					break;
				
				case DBCS_CHARSET: 
					len_out = javaCharsToDbCsBytes(charr, i, barr);
					break;
				
				default: 
					unexpectedCharset(m_charSet);
					break;
				
			}
			return len_out;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int javaCharsToDbCsBytes(char[] charr, int i, byte[] barr)
		{
			
			int len_out = 0;
			catchCharsLen(charr, i);
			
			// Only the first i chars are encoded; unmappable chars are replaced by
			// convertWithReplacement.
			System.String str = new System.String(charr, 0, i);
			
			byte[] new_bytes = m_databaseCs.convertWithReplacement(str);
			
			if (new_bytes != null)
			{
				len_out = new_bytes.Length;
				// The encoded length can exceed i, so barr is checked against the real byte count.
				catchBytesLen(barr, len_out);
				
				for (int j = 0; j < len_out; j++)
					barr[j] = (byte) (sbyte) new_bytes[j];
			}
			return len_out;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int javaCharsToUcs2Bytes(char[] charr, int i, byte[] barr)
		{
			// Big-endian, two bytes per char: 'A' (0x0041) becomes 00 41, and the result is always
			// 2*i.
			catchCharsLen(charr, i);
			catchBytesLen(barr, i * 2);
			int j = 0;
			int k = 0;
			for (; j < i; j++)
			{
				barr[k++] = (byte) ((charr[j] >> 8) & 0xff);
				barr[k++] = (byte) (charr[j] & 0xff);
			}
			return k;
		}
		
		private static byte[] javaCharsToUtf8Bytes(char[] chars)
		{
			// The output is sized exactly by stringUTF8Length, so the branches below must use the
			// same 1/2/3-byte split or the array overflows.
			int chars_i = chars.Length;
			int blen = stringUTF8Length(chars);
			byte[] bytes = new byte[blen];
			int chars_pos = 0;
			int bytes_pos = 0;
			
			while (chars_pos < chars_i)
			{
				int this_char = chars[chars_pos++];
				if ((this_char & 0xff80) == 0)
					bytes[bytes_pos++] = (byte) this_char;
				else if ((this_char & 0xf800) == 0)
				{
					bytes[bytes_pos++] = (byte) (192 | ((this_char >> 6) & 0x1f));
					bytes[bytes_pos++] = (byte) (128 | this_char & 0x3f);
				}
				else
				{
					// Surrogates land here, so each half of a pair becomes its own three-byte
					// sequence and a pair takes six bytes.
					bytes[bytes_pos++] = (byte) (224 | ((this_char >> 12) & 0x0f));
					bytes[bytes_pos++] = (byte) (128 | ((this_char >> 6) & 0x3f));
					bytes[bytes_pos++] = (byte) (128 | this_char & 0x3f);
				}
			}
			return bytes;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static int javaCharsToUtf8Bytes(char[] chars, int chars_len, byte[] bytes)
		{
			// Encodes until the next char no longer fits whole, then raises error 39 if any chars
			// were left; the return value is bytes written.
			int bytes_d = bytes.Length;
			catchCharsLen(chars, chars_len);
			int chars_pos = 0;
			int bytes_pos = 0;
			
			for (; chars_pos < chars_len; chars_pos++)
			{
				int this_char = chars[chars_pos];
				if ((this_char & 0xff80) == 0)
				{
					if (bytes_pos >= bytes_d)
						break;
					bytes[bytes_pos++] = (byte) this_char;
				}
				else if ((this_char & 0xf800) == 0)
				{
					// bytes_pos + 1 < bytes_d means both bytes fit, so a two-byte char can fill
					// the buffer exactly.
					if (bytes_pos + 1 >= bytes_d)
						break;
					bytes[bytes_pos++] = (byte) (192 | ((this_char >> 6) & 0x1f));
					bytes[bytes_pos++] = (byte) (128 | this_char & 0x3f);
				}
				else
				{
					if (bytes_pos + 2 >= bytes_d)
						break;
					bytes[bytes_pos++] = (byte) (224 | ((this_char >> 12) & 0x0f));
					bytes[bytes_pos++] = (byte) (128 | ((this_char >> 6) & 0x3f));
					bytes[bytes_pos++] = (byte) (128 | this_char & 0x3f);
				}
			}
			if (chars_pos < chars_len)
				DBError.check_error(39, "javaCharsToUtf8Bytes");
			return bytes_pos;
		}
		
		private static byte[] stringToAL32UTF8Bytes(System.String str)
		{
			int chars_d = str.Length;
			char[] chars = new char[chars_d];
			str.CopyTo(0, chars, 0, chars_d);
			// Four bytes per char exceeds the largest need (3 per char, or 4 per surrogate pair),
			// so the spare-room checks pass for any non-empty string.
			byte[] barr1 = new byte[4 * chars_d];
			int bytes_real_i = 0;
			try
			{
				// An empty string makes the encoder raise error 55 because the output is empty;
				// the catch turns that into a zero-length result.
				bytes_real_i = javaCharsToAL32UTF8Bytes(chars, 0, chars_d, barr1, 0);
			}
			catch (java.sql.SQLException)
			{
			}
			byte[] barr2 = new byte[bytes_real_i];
			System.Array.Copy(barr1, 0, barr2, 0, bytes_real_i);
			return barr2;
		}
		
		/// <summary> Convert Java String into database bytes
		/// of the given character set.
		/// </summary>
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static byte[] stringToAccessCharBytes(System.String str, short chType)
		{
			// A null string maps to null rather than an empty array.
			if (str == null)
				return null;
			byte[] strBytes = null;
			// DBCS_CHARSET is not handled here and reaches unexpectedCharset; StringToCharBytes
			// and StringToNCharBytes send it to the CharacterSet objects first.
			switch (chType)
			{
				
				case UCS2_CHARSET: 
					strBytes = stringToUcs2Bytes(str);
					break;
				
				
				case ASCII_CHARSET: 
					strBytes = stringToAsciiBytes(str);
					break;
				
				case ISO_LATIN_1_CHARSET: 
					strBytes = stringToAsciiBytes(str);
					break;
				
				case UTF8_CHARSET: 
					strBytes = stringToUtf8Bytes(str);
					break;
				
				case AL24UTFFSS_CHARSET: 
					strBytes = stringToUtf8Bytes(str);
					break;
				
				case AL16UTF16_CHARSET: 
					strBytes = stringToUcs2Bytes(str);
					break;
				
				case AL32UTF8_CHARSET: 
					strBytes = stringToAL32UTF8Bytes(str);
					break;
				
				default: 
					unexpectedCharset(chType);
					break;
				
			}
			return strBytes;
		}
		
		public static byte[] stringToAsciiBytes(System.String str)
		{
			// One byte per char holding the low 8 bits of the char value.
			byte[] barr = new byte[str.Length];
			for (int j = 0; j < str.Length; j++)
				barr[j] = (byte) str[j];
			return barr;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static byte[] stringToUcs2Bytes(System.String str)
		{
			// The byte array is sized 2 * length, so the length checks in javaCharsToUcs2Bytes
			// always pass.
			char[] charr = str.ToCharArray();
			int i = charr.Length;
			byte[] barr = new byte[2 * i];
			javaCharsToUcs2Bytes(charr, i, barr);
			return barr;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static byte[] stringToUtf8Bytes(System.String str)
		{
			int charLen = str.Length;
			char[] chars = new char[charLen];
			str.CopyTo(0, chars, 0, charLen);
			// Uses the exact-size encoder; no length error can arise here.
			return javaCharsToUtf8Bytes(chars);
		}
		
		private static int stringUTF8Length(char[] chars)
		{
			// 1, 2 or 3 bytes per char, the same split as getUtfLen and
			// javaCharsToUtf8Bytes(char[]).
			int bytes_d = 0;
			for (int i = 0; i < chars.Length; i++)
			{
				int c = chars[i];
				if (c >= 0 && c <= 0x007F)
					bytes_d += 1;
				else if (c >= 0x0080 && c <= 0x07FF)
					bytes_d += 2;
				else
					bytes_d += 3;
			}
			return bytes_d;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int ucs2BytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			// An odd last byte is ignored: 5 bytes give 2 chars.
			int j2 = i / 2;
			
			catchBytesLen(barr, i);
			catchCharsLen(charr, j2);
			int j1 = 0;
			int k = 0;
			// The high byte is sign-extended through sbyte, but the char cast keeps only 16 bits,
			// so 0x80 0x41 gives 0x8041.
			for (; j1 < j2; j1++)
				charr[j1] = (char) (((sbyte) barr[k++] << 8) | barr[k++]);
			
			return j2;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static System.String ucs2BytesToString(byte[] barr, int i)
		{
			// Sized i/2, so the odd-byte case cannot overrun.
			char[] charr = new char[i / 2];
			ucs2BytesToJavaChars(barr, i, charr);
			return new System.String(charr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		protected internal static void unexpectedCharset(short charset)
		{
			// The charset argument is not used; every call reports error 35.
			DBError.check_error(35, "DBConversion");
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int utf8BytesToJavaChars(byte[] barr, int i, char[] charr)
		{
			// Non-streaming decoder: a sequence cut off by i, or a trailing byte that is not
			// 10xxxxxx, raises error 37 instead of being left over.
			int charr_i = 0;
			int j = 0;
			int k;
			for (; j < i; j += k)
			{
				// Check out remaining chars storage. 3 bytes will always yield 1 char
				if (charr_i >= charr.Length)
					DBError.check_error(39, "JavaCharsToCHARBytes");
				
				// Bit 7 clear means one byte; bit 7 set with bit 5 clear means a two-byte lead;
				// any other lead byte is treated as three bytes.
				if ((barr[j] & 0x80) == 0)
				{
					charr[charr_i] = (char) (barr[j] & 0xff);
					k = 1;
				}
				else if ((barr[j] & 0x20) == 0)
				{
					if (i < j + 2 || (barr[j + 1] & 0xC0) != 0x80)
					{
						failUTF8Conv();
					}
					charr[charr_i] = (char) (((barr[j] & 0x1F) << 6) | (barr[j + 1] & 0x3F));
					k = 2;
				}
				else
				{
					if (i < j + 3 || (barr[j + 1] & 0xC0) != 0x80 || (barr[j + 2] & 0xC0) != 0x80)
					{
						failUTF8Conv();
					}
					charr[charr_i] = (char) (((barr[j] & 0x0F) << 12) | ((barr[j + 1] & 0x3F) << 6) | (barr[j + 2] & 0x3F));
					k = 3;
				}
				charr_i += 1;
			}
			return charr_i;
		}
		
		/// <summary> Converts UTF-8 stream to UTF-16 Stream. iarr[0] holds the
		/// number of octets to convert. At the return of the method iarr[0]
		/// indicates the number of trailing octets of an incomplete character
		/// which have not been transformed. The caller should decide what
		/// should be done with those octets.
		/// </summary>
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static int utf8BytesToJavaChars(byte[] barr, int[] iarr, char[] charr)
		{
			// Worked case: bytes 41 42 E2 82 with len 4 decode 'A' and 'B', stop at the three-byte
			// lead at index 2, and leave iarr[0] = 2.
			int len = iarr[0];
			int charr_i = 0;
			int i = 0;
			int j;
			while (i < len)
			{
				// Check out remaining chars storage. 3 bytes will always yield 1 char
				if (charr_i >= charr.Length)
					DBError.check_error(39, "JavaCharsToCHARBytes");
				
				if ((barr[i] & 0x80) == 0)
				{
					charr[charr_i] = (char) (barr[i] & 0xff);
					j = 1;
				}
				else if ((barr[i] & 0x20) == 0)
				{
					// A truncated sequence ends the loop without error; only a bad trailing byte
					// fails.
					if (i + 2 > len)
					{
						break;
					}
					if ((barr[i + 1] & 0xC0) != 0x80)
					{
						failUTF8Conv();
					}
					charr[charr_i] = (char) (((barr[i] & 0x1F) << 6) | (barr[i + 1] & 0x3F));
					j = 2;
				}
				else
				{
					if (i + 3 > len)
					{
						break;
					}
					if ((barr[i + 1] & 0xC0) != 0x80 || (barr[i + 2] & 0xC0) != 0x80)
					{
						failUTF8Conv();
					}
					charr[charr_i] = (char) (((barr[i] & 0x0F) << 12) | ((barr[i + 1] & 0x3F) << 6) | (barr[i + 2] & 0x3F));
					j = 3;
				}
				charr_i += 1;
				i += j;
			}
			iarr[0] = len - i;
			return charr_i;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		private static System.String utf8BytesToString(byte[] barr, int i)
		{
			// One char per byte is the upper bound for UTF8 input.
			char[] charr = new char[i];
			int j = utf8BytesToJavaChars(barr, i, charr);
			return new System.String(charr, 0, j);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public DBConversion(short dbCharSet, short charSet, short ncharSet)
		{
			// Only the access code is checked; AL16UTF16 is not accepted here, while the database
			// and national codes are taken as given.
			int charset = charSet;
			
			switch (charset)
			{
				
				case UCS2_CHARSET: 
					
				case DBCS_CHARSET: 
					
				case ASCII_CHARSET: 
					
				case ISO_LATIN_1_CHARSET: 
					
				case UTF8_CHARSET: 
					
				case AL24UTFFSS_CHARSET: 
					
				case AL32UTF8_CHARSET: 
					//valid, supported charasets accepatble to the driver
					break;
				
				default: 
					unexpectedCharset((short) charset);
					break;
				
			}
			
			//end charset validation
			
			m_dbCharSet = dbCharSet;
			m_charSet = charSet;
			// m_databaseCs is built before m_accessCs because the DBCS case reuses that object.
			m_databaseCs = oracle.sql.CharacterSet.make(m_dbCharSet);
			m_dbNCharSet = ncharSet;
			m_databaseNCs = oracle.sql.CharacterSet.make(m_dbNCharSet);
			if (charset == DBCS_CHARSET)
				m_accessCs = m_databaseCs;
			else
				m_accessCs = oracle.sql.CharacterSet.make(m_charSet);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static byte[] BigDecimalToNumberBytes(java.math.BigDecimal bigdecimal)
		{
			// A null value maps to null.
			if (bigdecimal == null)
				return null;
			return oracle.sql.NUMBER.toBytes(bigdecimal);
		}
		
		public static byte[] BooleanToNumberBytes(bool b)
		{
			return oracle.sql.NUMBER.toBytes(b);
		}
		
		public static byte[] ByteToNumberBytes(byte b)
		{
			// Widens and narrows back to byte before calling NUMBER.toBytes.
			int i = b;
			return oracle.sql.NUMBER.toBytes((byte) i);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int CHARBytesToJavaChars(byte[] barr, int[] iarr, char[] charr)
		{
			// Streaming form: iarr[0] returns the count of unconverted trailing bytes.
			return _CHARBytesToJavaChars(barr, iarr, charr, m_charSet);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual System.String CharBytesToString(byte[] barr, int i)
		{
			System.String s = null;
			// Every access code the constructor accepts has a case here; AL16UTF16 does not.
			switch (m_charSet)
			{
				
				case UCS2_CHARSET: 
					s = ucs2BytesToString(barr, i);
					break;
				
				
				case ASCII_CHARSET: 
					// ASCII and ISO_LATIN_1 decode through the same Encoding.GetEncoding(28591)
					// instance.
					s = System.Text.Encoding.GetEncoding(28591).GetString(barr, 0, i);
					break;
				
				case ISO_LATIN_1_CHARSET: 
					s = System.Text.Encoding.GetEncoding(28591).GetString(barr, 0, i);
					break;
				
				case UTF8_CHARSET: 
					s = utf8BytesToString(barr, i);
					break;
				
				case AL24UTFFSS_CHARSET: 
					s = utf8BytesToString(barr, i);
					break;
				
				case AL32UTF8_CHARSET: 
					s = al32utf8BytesToString(barr, i);
					break;
				
				case DBCS_CHARSET: 
					// Unmappable bytes come back as replacement characters.
					s = m_databaseCs.toStringWithReplacement(barr, 0, i);
					break;
				
				default: 
					unexpectedCharset(m_charSet);
					break;
				
			}
			return s;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual java.io.Reader ConvertCharacterStream(java.io.InputStream @is, int i)
		{
			// The reader gets this instance to do its conversions; the meaning of i is left to
			// OracleConversionReader.
			return new oracle.jdbc.driver.OracleConversionReader(this, @is, i);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual java.io.Reader ConvertCharacterStream(java.io.InputStream @is, int i, short s)
		{
			int charset = s;
			oracle.jdbc.driver.OracleConversionReader reader = new oracle.jdbc.driver.OracleConversionReader(this, @is, i);
			reader.setFormOfUse((short) charset);
			return reader;
		}
		
		public virtual java.io.InputStream ConvertStream(java.io.InputStream @is, int i)
		{
			// Each ConvertStream overload wraps its source in an OracleConversionInputStream built
			// on this instance.
			return new oracle.jdbc.driver.OracleConversionInputStream(this, @is, i);
		}
		
		public virtual java.io.InputStream ConvertStream(java.io.InputStream @is, int i1, int i2)
		{
			return new oracle.jdbc.driver.OracleConversionInputStream(this, @is, i1, i2);
		}
		
		public virtual java.io.InputStream ConvertStream(java.io.Reader r, int i1, int i2)
		{
			return new oracle.jdbc.driver.OracleConversionInputStream(this, r, i1, i2);
		}
		
		public virtual java.io.InputStream ConvertStream(java.io.Reader r, int i1, int i2, short s)
		{
			int charset = s;
			oracle.jdbc.driver.OracleConversionInputStream convstream = new oracle.jdbc.driver.OracleConversionInputStream(this, r, i1, i2);
			convstream.setFormOfUse((short) charset);
			return convstream;
		}
		
		public virtual java.sql.Date DateBytesToDate(byte[] dateBytes, int i)
		{
			// The length argument is not used; the whole array goes to DATE.
			return oracle.sql.DATE.toDate(dateBytes);
		}
		
		public virtual java.sql.Time DateBytesToTime(byte[] dateBytes, int i)
		{
			return oracle.sql.DATE.toTime(dateBytes);
		}
		
		public virtual java.sql.Timestamp DateBytesToTimestamp(byte[] dateBytes, int i)
		{
			return oracle.sql.DATE.toTimestamp(dateBytes);
		}
		
		public virtual byte[] DateToDateBytes(java.sql.Date date)
		{
			return oracle.sql.DATE.toBytes(date);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static byte[] DoubleToNumberBytes(double d)
		{
			return oracle.sql.NUMBER.toBytes(d);
		}
		
		public static byte[] FloatToNumberBytes(float f)
		{
			return oracle.sql.NUMBER.toBytes(f);
		}
		
		public static byte[] IntToNumberBytes(int i)
		{
			return oracle.sql.NUMBER.toBytes(i);
		}
		
		public static byte[] LongToNumberBytes(long l)
		{
			return oracle.sql.NUMBER.toBytes(l);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual int NCHARBytesToJavaChars(byte[] barr, int[] iarr, char[] charr)
		{
			// Streaming NCHAR form; iarr[0] returns the count of unconverted trailing bytes.
			return _CHARBytesToJavaChars(barr, iarr, charr, m_dbNCharSet);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual System.String NCharBytesToString(byte[] barr, int i)
		{
			System.String s = null;
			// When the access code is the DBCS marker, NCHAR bytes are decoded by m_databaseNCs
			// whatever m_dbNCharSet holds.
			if (m_charSet == DBCS_CHARSET)
			{
				s = m_databaseNCs.toStringWithReplacement(barr, 0, i);
			}
			else
			{
				switch (m_dbNCharSet)
				{
					
					case UCS2_CHARSET: 
						s = ucs2BytesToString(barr, i);
						break;
					
					
					case ASCII_CHARSET: 
						s = System.Text.Encoding.GetEncoding(28591).GetString(barr, 0, i);
						break;
					
					case ISO_LATIN_1_CHARSET: 
						s = System.Text.Encoding.GetEncoding(28591).GetString(barr, 0, i);
						break;
					
					case UTF8_CHARSET: 
						s = utf8BytesToString(barr, i);
						break;
					
					case AL24UTFFSS_CHARSET: 
						s = utf8BytesToString(barr, i);
						break;
					
					case AL16UTF16_CHARSET: 
						s = ucs2BytesToString(barr, i);
						break;
					
					case AL32UTF8_CHARSET: 
						s = al32utf8BytesToString(barr, i);
						break;
					
					case DBCS_CHARSET: 
						s = m_databaseCs.toStringWithReplacement(barr, 0, i);
						break;
					
					default: 
						unexpectedCharset(m_charSet);
						break;
					
				}
			}
			return s;
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static java.math.BigDecimal NumberBytesToBigDecimal(byte[] barr, int i)
		{
			// The length argument is not used here or in the other NumberBytesTo* methods; the
			// whole array is passed to NUMBER.
			return oracle.sql.NUMBER.toBigDecimal(barr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static bool NumberBytesToBoolean(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toBoolean(barr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static byte NumberBytesToByte(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toByte(barr);
		}
		
		public static double NumberBytesToDouble(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toDouble(barr);
		}
		
		public static float NumberBytesToFloat(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toFloat(barr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static int NumberBytesToInt(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toInt(barr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static long NumberBytesToLong(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toLong(barr);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public static short NumberBytesToShort(byte[] barr, int i)
		{
			return oracle.sql.NUMBER.toShort(barr);
		}
		
		public static byte[] ShortToNumberBytes(short i)
		{
			int j = i;
			return oracle.sql.NUMBER.toBytes((short) j);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual byte[] StringToCharBytes(System.String str)
		{
			// The DBCS marker cannot go to stringToAccessCharBytes, so it is encoded with
			// replacement through m_databaseCs.
			if (m_charSet == DBCS_CHARSET)
				return m_databaseCs.convertWithReplacement(str);
			else
				return stringToAccessCharBytes(str, m_charSet);
		}
		
		[Throws(new System.String[]{"java.sql.SQLException"})]
		public virtual byte[] StringToNCharBytes(System.String str)
		{
			// Same routing as StringToCharBytes, but with m_databaseNCs and the national code.
			if (m_charSet == DBCS_CHARSET)
				return m_databaseNCs.convertWithReplacement(str);
			else
				return stringToAccessCharBytes(str, m_dbNCharSet);
		}
		
		public virtual byte[] TimeToDateBytes(java.sql.Time time)
		{
			return oracle.sql.DATE.toBytes(time);
		}
		
		public virtual byte[] TimestampToDateBytes(java.sql.Timestamp timestamp)
		{
			return oracle.sql.DATE.toBytes(timestamp);
		}
		
		public virtual byte[] asciiBytesToCHARBytes(byte[] barr)
		{
			byte[] barr1 = null;
			// Re-encodes ASCII bytes into the access charset.
			switch (m_charSet)
			{
				
				case UCS2_CHARSET: 
					// UCS2: each byte gets a zero high byte, so the output is twice as long.
					barr1 = new byte[barr.Length * 2];
					int j = 0;
					int k = 0;
					for (; j < barr.Length; j++)
					{
						barr1[k++] = 0;
						barr1[k++] = barr[j];
					}
					break;
				
				
				case DBCS_CHARSET: 
					if (m_asciiCs == null)
						m_asciiCs = oracle.sql.CharacterSet.make(ASCII_CHARSET);
					try
					{
						// If the conversion throws SQLException, the exception is swallowed and
						// the method returns null.
						barr1 = m_databaseCs.convert(m_asciiCs, barr, 0, barr.Length);
					}
					catch (java.sql.SQLException)
					{
					}
					break;
				
				case AL24UTFFSS_CHARSET: 
					
				case UTF8_CHARSET: 
					
				default: 
					// UTF8, AL24UTFFSS and every other code return the same array instance, not a
					// copy.
					barr1 = barr;
					break;
				
			}
			return barr1;
		}
		
		public virtual oracle.sql.CharacterSet getAccessCharSetObj()
		{
			return m_accessCs;
		}
		
		public virtual oracle.sql.CharacterSet getAccessNCharSetObj()
		{
			// Returns m_databaseNCs; no separate national access object exists.
			return m_databaseNCs;
		}
		
		public virtual short getDbCharSet()
		{
			return m_dbCharSet;
		}
		
		public virtual oracle.sql.CharacterSet getDbCharSetObj()
		{
			return m_databaseCs;
		}
		
		public static int getUtfLen(char ch)
		{
			int c = ch;
			// Same 1/2/3 split as stringUTF8Length.
			if ((c & 0xFF80) == 0)
				return 1;
			if ((c & 0xF800) == 0)
				return 2;
			return 3;
		}
		
		public static bool isAccessCharSetSupported(short s)
		{
			int charset = s;
			// True for UCS2, DBCS, ASCII, ISO_LATIN_1, UTF8 and AL24UTFFSS; every other code gives
			// false.
			switch (charset)
			{
				
				case UCS2_CHARSET: 
					return true;
				
				
				case DBCS_CHARSET: 
					return true;
				
				case ASCII_CHARSET: 
					return true;
				
				case ISO_LATIN_1_CHARSET: 
					return true;
				
				case UTF8_CHARSET: 
					return true;
				
				case AL24UTFFSS_CHARSET: 
					return true;
				
				default: 
					return false;
				
			}
		}
		
		public virtual bool isUcs2CharSet()
		{
			return (m_charSet == UCS2_CHARSET);
		}
		
		public static int requestLength(int i1, int i2)
		{
			// Scales i1 by the code in i2: 1 and 2 halve it, 3 quarters it, 4 doubles it, and 0,
			// 5, 8 or any other value leave it unchanged; for example (100, 3) gives 25.
			switch (i2)
			{
				
				case 0: 
					return i1;
				
				case 1: 
					return i1 / 2;
				
				case 5: 
					return i1;
				
				case 4: 
					return i1 * 2;
				
				case 2: 
					return i1 / 2;
				
				case 3: 
					return i1 / 4;
				
				case 8: 
					return i1;
				
				default: 
					return i1;
				
			}
		}
		
		private static int stringAL32Length(char[] chars)
		{
			// Counts AL32UTF8 output bytes: 1, 2 or 3 per BMP char and 4 per surrogate pair.
			int bytes_d = 0;
			for (int i = 0; i < chars.Length; i++)
			{
				int c = chars[i];
				if (c >= 0 && c <= 0x007F)
					bytes_d += 1;
				else if (c >= 0x0080 && c <= 0x07FF)
					bytes_d += 2;
				else if (0xD800 <= c && c <= 0xDBFF)
				{
					// Consumes the char after a high surrogate; only a low surrogate adds the 4
					// bytes, and a low surrogate met on its own adds nothing.
					i++;
					if (i < chars.Length)
					{
						int d = chars[i];
						if (0xDC00 <= d && d <= 0xDFFF)
							bytes_d += 4;
					}
				}
				else if (0xDC00 > c || c > 0xDFFF)
					bytes_d += 3;
			}
			return bytes_d;
		}
		
		public static char ucs2BytesToChar(byte[] barr, int i)
		{
			// Reads a big-endian pair at i and i+1, so barr must extend to i+1.
			return (char) (((sbyte) barr[i] << 8) | barr[i + 1]);
		}
	}
}
