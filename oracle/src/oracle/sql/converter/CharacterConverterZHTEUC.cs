/*
 * Decodes an EUC-style multibyte byte range into a Unicode string using the two-level tables
 * inherited from the base class. A byte above 127 starts a two-byte code. A two-byte code that
 * matches an entry in m_ucsCharLeadingCode starts a four-byte code whose table row is shifted by
 * that entry's offset. toUnicodeString throws SQLException on truncated or unmapped input, while
 * toUnicodeStringWithReplacement stops at a truncated tail and substitutes m_ucsCharReplacement
 * for unmapped codes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.lang;

namespace oracle.sql.converter
{
	[Serializable]
	public class CharacterConverterZHTEUC : CharacterConverterLC
	{
		[LineNumberTable(new byte[]
		{
			51, 136, 7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CharacterConverterZHTEUC()
		{
			this.m_groupId = 5;
		}

		/// <summary>
		/// Decodes i2 bytes starting at i1, consuming 1, 2 or 4 bytes per character and appending
		/// one or two chars for each.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			74, 230, 70, 133, 100, 98, 98, 168,
			100, 208, 99, 37, 130, 162, 133, 174,
			100, 112, 108, 100, 110, 6, 161, 98,
			226, 52, 241, 84, 105, 33, 131, 169,
			112, 118, 21, 226, 69, 176, 114, 127,
			2, 31, 5, 194, 222, 101, 229, 4,
			231, 127
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public override string toUnicodeString(byte[] barr, int i1, int i2)
		{
			string result = global::java.lang.String.newhelper();
			while (i2 > 0)
			{
				int leadByte = barr[i1];
				int charLength = 1;
				int rowOffset = 0;
				if (leadByte > 127)
				{
					// A lead byte with nothing after it means the input ends inside a character.
					if (i2 < 2)
					{
						throw new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS);
					}
					leadByte = (leadByte << 8 | barr[i1 + 1]);
					charLength = 2;
					for (int i3 = 0; i3 < m_ucsCharLeadingCode.Length; i3++)
					{
						if (leadByte == m_ucsCharLeadingCode[i3][0])
						{
							// A matched prefix needs two more bytes, so fewer than four left is a
							// truncated character.
							if (i2 < 4)
							{
								throw new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS);
							}
							rowOffset = m_ucsCharLeadingCode[i3][1];
							// Only bytes 3 and 4 are kept in the low 16 bits. The matched prefix
							// adds only rowOffset, a row offset.
							leadByte = (int)((leadByte << 16 | (long)((barr[i1 + 2] << 24 >> 16 | barr[i1 + 3]) & 65535)));
							charLength = 4;
							break;
						}
					}
				}
				// The row comes from the next-to-last byte and the column from the last byte. For
				// example, bytes A4 A1 give leadByte 0xA4A1, row 164 and column 161, so the lookup
				// is m_ucsCharLevel2[m_ucsCharLevel1[164] + 161]. A single byte 0x41 uses row 0
				// and column 65.
				int level1Index = (leadByte >> 8 & 255) + rowOffset;
				int lowByte = leadByte & 255;
				int unicode;
				// A value of 65535 in level 1 marks a row with no entries, and -1 in level 2 marks
				// an unmapped code.
				if (m_ucsCharLevel1[level1Index] != 65535 && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte] != -1)
				{
					unicode = m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte];
				}
				else
				{
					throw new global::java.sql.SQLException(EX_MAP_ORACLE_TO_UCS);
				}
				// A value above 0xFFFF packs two chars into one int; the high half is appended
				// first, then the low half.
				if ((unicode & 4294967295L) > 65535L)
				{
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)(unicode >> 16)).toString();
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)(unicode & 65535)).toString();
				}
				else
				{
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)unicode).toString();
				}
				i2 -= charLength;
				i1 += charLength;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160, 95, 230, 70, 133, 100, 98, 98,
			136, 199, 99, 37, 130, 130, 133, 142,
			140, 132, 98, 100, 110, 6, 193, 98,
			226, 50, 241, 86, 105, 33, 131, 105,
			112, 118, 21, 226, 69, 168, 114, 127,
			2, 31, 5, 194, 222, 101, 229, 7,
			231, 124
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
		{
			string result = global::java.lang.String.newhelper();
			while (i2 > 0)
			{
				int leadByte = barr[i1];
				int charLength = 1;
				int rowOffset = 0;
				if (leadByte > 127)
				{
					if (i2 < 2)
					{
						// A truncated trailing character ends decoding and keeps what was decoded
						// so far, rather than throwing.
						break;
					}
					leadByte = (leadByte << 8 | barr[i1 + 1]);
					charLength = 2;
					for (int i3 = 0; i3 < m_ucsCharLeadingCode.Length; i3++)
					{
						if (leadByte == m_ucsCharLeadingCode[i3][0])
						{
							rowOffset = m_ucsCharLeadingCode[i3][1];
							if (i2 < 4)
							{
								// A truncated four-byte code likewise returns the partial result.
								return result;
							}
							leadByte = (int)((leadByte << 16 | (long)((barr[i1 + 2] << 24 >> 16 | barr[i1 + 3]) & 65535)));
							charLength = 4;
							break;
						}
					}
				}
				int level1Index = (leadByte >> 8 & 255) + rowOffset;
				int lowByte = leadByte & 255;
				int unicode;
				if (m_ucsCharLevel1[level1Index] != 65535 && m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte] != -1)
				{
					unicode = m_ucsCharLevel2[m_ucsCharLevel1[level1Index] + lowByte];
				}
				else
				{
					// Unmapped codes take the replacement value, which goes through the same
					// packed-value check below.
					unicode = m_ucsCharReplacement;
				}
				if ((unicode & 4294967295L) > 65535L)
				{
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)(unicode >> 16)).toString();
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)(unicode & 65535)).toString();
				}
				else
				{
					result = new StringBuffer(global::java.lang.String.valueOf(result)).append((char)unicode).toString();
				}
				i2 -= charLength;
				i1 += charLength;
			}
			return result;
		}

		/// <summary>
		/// Deserialization constructor; all state is restored by the base class.
		/// </summary>
		[HideFromJava]
		protected CharacterConverterZHTEUC(SerializationInfo a, StreamingContext b) : base(a, b)
		{
		}
	}
}
