/*
 * Encodes strings in two stages and decodes them by running the same path backwards. First each
 * UTF-16 char is split into an intermediate sequence of one to four bytes: a lead byte carries the
 * top bits and each trailing byte of the form 101xxxxx carries five more. Then every intermediate
 * byte is remapped through the 16-by-16 table utf8m2utfe, indexed by its high and low nibble.
 * Decoding sends each input byte through utfe2utf8m to get the intermediate byte back, and that
 * byte's top nibble tells how many trailing bytes follow. convert(string) and encode share one bit
 * layout, as do toStringWithReplacement and decode; the first of each pair works on a whole
 * string, the second on one value through a CharacterBuffer or CharacterWalker cursor.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.sql
{
	/// <summary>
	/// A CharacterSet whose isUnicode always returns true and whose instances always carry rep 3,
	/// the value convert(CharacterSet, ...) tests before passing bytes through unchanged.
	/// </summary>
	[Implements(new string[]
	{
		"oracle.sql.CharacterRepConstants"
	})]
	[Modifiers(Modifiers.Super)]
	sealed class CharacterSetUTFE : CharacterSet, CharacterRepConstants
	{
		// Encodes text one char at a time into a buffer sized for four bytes per char, then trims
		// it. Chars 0..31 become intermediate byte ch|0x80, 32..127 are used as is, chars up to
		// 1023 take two bytes, up to 16383 three, and anything higher four. Surrogate pairs are
		// not combined: each half is encoded as its own 16-bit value.
		[LineNumberTable(new byte[]
		{
			160, 148, 105, 103, 162, 103, 104, 106,
			105, 134, 134, 106, 102, 56, 225, 61,
			229, 70, 134, 102, 56, 1, 229, 69,
			140, 114, 102, 56, 129, 109, 102, 56,
			225, 58, 229, 73, 140, 115, 102, 56,
			129, 114, 102, 56, 129, 109, 102, 56,
			225, 55, 229, 78, 115, 102, 56, 129,
			115, 102, 56, 129, 114, 102, 56, 129,
			109, 102, 56, 225, 15, 238, 117, 164,
			104, 97, 97, 98, 97, 225, 60, 229,
			69, 195
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convert(string text)
		{
			// Four bytes is the most any branch below writes for one char, so count can never pass
			// capacity.
			int capacity = text.Length * 4;
			byte[] buffer = new byte[capacity];
			int count = 0;
			int length = text.Length;
			for (int i = 0; i < length; i++)
			{
				int ch = text[i];
				// Setting bit 7 moves 0..31 to 0x80..0x9F. Decoding recognises that range by top
				// nibble 8 or 9 and masks it back with 31.
				if (ch <= 31)
				{
					int shifted = ch | 128;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(shifted)][this.low(shifted)];
				}
				else if (ch <= 127)
				{
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(ch)][this.low(ch)];
				}
				else if (ch <= 1023)
				{
					// Two-byte form: the lead 110xxxxx carries bits 5..9 and the trail 101xxxxx
					// carries bits 0..4. For ch 300 (0x12C) the lead is (0x12C & 0x3E0) >> 5 |
					// 0xC0 = 0xC9 and the trail is 0x0C | 0xA0 = 0xAC.
					int utf8Byte = (ch & 992) >> 5 | 192;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = (ch & 31) | 160;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
				}
				else if (ch <= 16383)
				{
					// Three-byte form: the lead 1110xxxx carries bits 10..13, then two trails
					// carry five bits each. That gives 4 + 5 + 5 = 14 bits, enough for 16383.
					int utf8Byte = (ch & 15360) >> 10 | 224;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = ((ch & 992) >> 5 | 160);
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = (ch & 31) | 160;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
				}
				else
				{
					// Four-byte form for 16384..65535: the lead 1111000x carries only bit 15, then
					// three five-bit trails carry bits 10..14, 5..9 and 0..4, for 16 bits in all.
					int utf8Byte = (ch & 32768) >> 15 | 240;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = ((ch & 31744) >> 10 | 160);
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = ((ch & 992) >> 5 | 160);
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
					utf8Byte = (ch & 31) | 160;
					buffer[count++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
				}
			}
			// Trim to the bytes actually written. An empty string gives capacity == 0 and returns the
			// zero-length array as is.
			if (count < capacity)
			{
				byte[] trimmed = new byte[count];
				Array.Copy(buffer, 0, trimmed, 0, count);
				return trimmed;
			}
			return buffer;
		}

		// Row index into the 16x16 tables, taken from bits 4..7. The mask drops higher and sign
		// bits, so a negative int still yields 0..15.
		private int high(int i)
		{
			return i >> 4 & 15;
		}

		// Column index into the same tables: the low four bits.
		private int low(int i)
		{
			return i & 15;
		}

		// Decodes len bytes from offset into a string. Each byte goes back through utfe2utf8m to
		// an intermediate byte, and its top nibble picks the form: 0..7 is a char below 128, 8..9
		// is a control char 0..31, 12..13 starts a two-byte sequence, 14 a three-byte and 15 a
		// four-byte one. Nibbles 10 and 11, the trailing-byte pattern, fall to default and are
		// rejected as leads. A char array of len entries is enough because every char consumes at
		// least one byte.
		[LineNumberTable(new byte[]
		{
			160, 67, 103, 98, 100, 130, 165, 127,
			0, 223, 50, 109, 165, 109, 165, 104,
			159, 0, 105, 102, 114, 165, 104, 159,
			0, 105, 102, 159, 0, 105, 102, 115,
			37, 131, 165, 103, 159, 0, 105, 102,
			159, 0, 105, 102, 159, 0, 105, 102,
			116, 39, 97, 38, 130, 162, 230, 8,
			50, 226, 124, 129, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toStringWithReplacement(byte[] bytes, int offset, int len)
		{
			char[] chars = new char[len];
			int i = offset;
			int end = offset + len;
			int count = 0;
			try
			{
				while (i < end)
				{
					// high(bytes[i]) is evaluated before low(bytes[i++]), so both nibbles come
					// from the same byte and i moves on by one only after both are read.
					int lead = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])];
					switch (lead >> 4 & 15)
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
						chars[count++] = (char)(lead & 127);
						break;
					case 8:
					case 9:
						chars[count++] = (char)(lead & 31);
						break;
					case 12:
					case 13:
					{
						lead = (sbyte)(lead & 31);
						int second;
						// A trailing byte must have the pattern 101xxxxx, which means bits 5..7
						// equal 5; anything else goes to failCharacterConversion.
						if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						// Rebuilds the value from 5 + 5 bits. For example, intermediate lead 0xC9
						// and trail 0xAC give 9 << 5 | 12 = 300.
						chars[count++] = (char)(lead << 5 | (second & 31));
						break;
					}
					case 14:
					{
						lead = (sbyte)(lead & 15);
						int second;
						if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						int third;
						if ((((third = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						chars[count++] = (char)(lead << 10 | (second & 31) << 5 | (third & 31));
						break;
					}
					case 15:
					{
						// Only bit 0 of a four-byte lead carries data, matching the single bit 15
						// that convert stores there.
						lead = (sbyte)(lead & 1);
						int second;
						if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						int third;
						if ((((third = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						int fourth;
						if ((((fourth = CharacterSetUTFE.utfe2utf8m[this.high(bytes[i])][this.low(bytes[i++])]) >> 5) & 7) != 5)
						{
							CharacterSet.failCharacterConversion(this);
						}
						// 1 + 5 + 5 + 5 = 16 bits, covering values up to 65535.
						chars[count++] = (char)(lead << 15 | (second & 31) << 10 | (third & 31) << 5 | (fourth & 31));
						break;
					}
					default:
						CharacterSet.failCharacterConversion(this);
						break;
					}
				}
			}
			catch (global::java.sql.SQLException)
			{
				// A SQLException from any check throws away everything decoded so far. The result
				// is then exactly three '?' characters, not a partial string.
				chars = new char[]
				{
					'?',
					'?',
					'?'
				};
				count = chars.Length;
			}
			return new string(chars, 0, count);
		}

		// Builds both lookup tables. utf8m2utfe is indexed [high nibble][low nibble] by an
		// intermediate byte and gives the output byte. utfe2utf8m is indexed the same way by an
		// encoded byte and gives the intermediate byte back. Each table has 16 rows of 16 entries,
		// so every byte value 0..255 has a slot.
		[LineNumberTable(new byte[]
		{
			159, 136, 133, 105, 122, 34, 99, 34,
			99, 34, 99, 34, 100, 33, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 33, 227, 69, 127, 3, 34,
			99, 34, 99, 34, 99, 34, 100, 34,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 225, 59, 227, 73,
			127, 3, 34, 99, 34, 99, 34, 99,
			34, 100, 34, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 225,
			55, 227, 77, 127, 3, 34, 99, 34,
			99, 34, 99, 34, 100, 34, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 225, 51, 227, 81, 127, 3,
			34, 99, 34, 99, 34, 99, 34, 100,
			34, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 225, 47, 227,
			85, 127, 3, 34, 99, 34, 99, 34,
			99, 34, 100, 34, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			225, 43, 227, 89, 127, 3, 34, 99,
			34, 99, 34, 99, 34, 100, 34, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 225, 39, 227, 93, 127,
			3, 34, 99, 34, 99, 34, 99, 34,
			100, 34, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 1, 225, 35,
			227, 97, 127, 3, 34, 99, 33, 99,
			34, 99, 34, 100, 34, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 225, 31, 228, 101, 127, 3, 34,
			99, 34, 99, 33, 99, 34, 100, 34,
			132, 2, 132, 2, 132, 1, 132, 2,
			132, 2, 132, 1, 225, 27, 228, 105,
			127, 3, 34, 99, 34, 99, 34, 99,
			34, 100, 34, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 225,
			23, 228, 109, 127, 3, 34, 99, 34,
			99, 34, 99, 34, 100, 34, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 225, 19, 228, 113, 127, 3,
			34, 99, 34, 99, 34, 99, 34, 100,
			34, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 225, 15, 228,
			117, 127, 3, 34, 99, 34, 99, 34,
			99, 34, 100, 34, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			225, 11, 228, 121, 127, 3, 34, 99,
			34, 99, 34, 99, 34, 100, 34, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 225, 7, 228, 125, 127,
			3, 34, 99, 34, 99, 34, 99, 34,
			100, 34, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 225, 3,
			33, 229, 160, 68, 105, 122, 34, 99,
			34, 99, 34, 99, 34, 100, 34, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 33, 227, 69, 127, 3,
			34, 99, 33, 99, 34, 99, 34, 100,
			34, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 225, 59, 227,
			73, 127, 3, 34, 99, 34, 99, 34,
			99, 34, 100, 34, 132, 2, 132, 2,
			132, 2, 132, 1, 132, 1, 132, 1,
			225, 55, 227, 77, 127, 3, 34, 99,
			34, 99, 33, 99, 34, 100, 34, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 225, 51, 227, 81, 127,
			3, 34, 99, 34, 99, 34, 99, 34,
			100, 34, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 225, 47,
			227, 85, 127, 3, 34, 99, 34, 99,
			34, 99, 34, 100, 34, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 225, 43, 227, 89, 127, 3, 34,
			99, 34, 99, 34, 99, 34, 100, 34,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 225, 39, 227, 93,
			127, 3, 34, 99, 34, 99, 34, 99,
			34, 100, 34, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 225,
			35, 227, 97, 127, 3, 34, 99, 34,
			99, 34, 99, 34, 100, 34, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 225, 31, 228, 101, 127, 3,
			34, 99, 34, 99, 34, 99, 34, 100,
			34, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 2, 225, 27, 228,
			105, 127, 3, 34, 99, 34, 99, 34,
			99, 34, 100, 34, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 132, 2,
			225, 23, 228, 109, 127, 3, 34, 99,
			34, 99, 34, 99, 34, 100, 34, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 132, 2, 225, 19, 228, 113, 127,
			3, 34, 99, 34, 99, 34, 99, 34,
			100, 34, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 132, 2, 225, 15,
			228, 117, 127, 3, 34, 99, 34, 99,
			34, 99, 34, 100, 34, 132, 2, 132,
			2, 132, 2, 132, 2, 132, 2, 132,
			2, 225, 11, 228, 121, 127, 3, 34,
			99, 34, 99, 34, 99, 34, 100, 34,
			132, 2, 132, 2, 132, 2, 132, 2,
			132, 2, 132, 2, 225, 7, 228, 125,
			127, 3, 34, 99, 34, 99, 34, 99,
			34, 100, 34, 132, 2, 132, 2, 132,
			2, 132, 2, 132, 1, 132, 2, 225,
			3, 33, 229, 159, 187
		})]
		static CharacterSetUTFE()
		{
			CharacterSet.bty();
			int[][] array = new int[16][];
			// Entries are ints, and values above 127 are written as negatives. The (byte) cast in
			// convert and encode keeps their low eight bits, so -16 becomes 0xF0.
			array[0x00] = new int[]
			{
				0,
				1,
				2,
				3,
				55,
				45,
				46,
				47,
				22,
				5,
				21,
				11,
				12,
				13,
				14,
				15
			};
			array[1] = new int[]
			{
				16,
				17,
				18,
				19,
				60,
				61,
				50,
				38,
				24,
				25,
				63,
				39,
				28,
				29,
				30,
				31
			};
			array[2] = new int[]
			{
				64,
				90,
				127,
				123,
				91,
				108,
				80,
				125,
				77,
				93,
				92,
				78,
				107,
				96,
				75,
				97
			};
			array[3] = new int[]
			{
				-16,
				-15,
				-14,
				-13,
				-12,
				-11,
				-10,
				-9,
				-8,
				-7,
				122,
				94,
				76,
				126,
				110,
				111
			};
			array[4] = new int[]
			{
				124,
				-63,
				-62,
				-61,
				-60,
				-59,
				-58,
				-57,
				-56,
				-55,
				-47,
				-46,
				-45,
				-44,
				-43,
				-42
			};
			array[5] = new int[]
			{
				-41,
				-40,
				-39,
				-30,
				-29,
				-28,
				-27,
				-26,
				-25,
				-24,
				-23,
				-83,
				-32,
				-67,
				95,
				109
			};
			array[6] = new int[]
			{
				121,
				-127,
				-126,
				-125,
				-124,
				-123,
				-122,
				-121,
				-120,
				-119,
				-111,
				-110,
				-109,
				-108,
				-107,
				-106
			};
			array[7] = new int[]
			{
				-105,
				-104,
				-103,
				-94,
				-93,
				-92,
				-91,
				-90,
				-89,
				-88,
				-87,
				-64,
				79,
				-48,
				-95,
				7
			};
			array[8] = new int[]
			{
				32,
				33,
				34,
				35,
				36,
				37,
				6,
				23,
				40,
				41,
				42,
				43,
				44,
				9,
				10,
				27
			};
			array[9] = new int[]
			{
				48,
				49,
				26,
				51,
				52,
				53,
				54,
				8,
				56,
				57,
				58,
				59,
				4,
				20,
				62,
				-1
			};
			array[10] = new int[]
			{
				65,
				66,
				67,
				68,
				69,
				70,
				71,
				72,
				73,
				74,
				81,
				82,
				83,
				84,
				85,
				86
			};
			array[11] = new int[]
			{
				87,
				88,
				89,
				98,
				99,
				100,
				101,
				102,
				103,
				104,
				105,
				106,
				112,
				113,
				114,
				115
			};
			array[12] = new int[]
			{
				116,
				117,
				118,
				119,
				120,
				-128,
				-118,
				-117,
				-116,
				-115,
				-114,
				-113,
				-112,
				-102,
				-101,
				-100
			};
			array[13] = new int[]
			{
				-99,
				-98,
				-97,
				-96,
				-86,
				-85,
				-84,
				-82,
				-81,
				-80,
				-79,
				-78,
				-77,
				-76,
				-75,
				-74
			};
			array[14] = new int[]
			{
				-73,
				-72,
				-71,
				-70,
				-69,
				-68,
				-66,
				-65,
				-54,
				-53,
				-52,
				-51,
				-50,
				-49,
				-38,
				-37
			};
			array[15] = new int[]
			{
				-36,
				-35,
				-34,
				-33,
				-31,
				-22,
				-21,
				-20,
				-19,
				-18,
				-17,
				-6,
				-5,
				-4,
				-3,
				-2
			};
			CharacterSetUTFE.utf8m2utfe = array;
			// Stored as byte so lookups yield 0..255 directly. The >> 4 and >> 5 prefix tests in
			// decoding then see the top bits without sign extension.
			CharacterSetUTFE.utfe2utf8m = new byte[][]
			{
				new byte[] { 0, 1, 2, 3, 156, 9, 134, 127, 151, 141, 142, 11, 12, 13, 14, 15 },
				new byte[] { 16, 17, 18, 19, 157, 10, 8, 135, 24, 25, 146, 143, 28, 29, 30, 31 },
				new byte[] { 128, 129, 130, 131, 132, 133, 23, 27, 136, 137, 138, 139, 140, 5, 6, 7 },
				new byte[] { 144, 145, 22, 147, 148, 149, 150, 4, 152, 153, 154, 155, 20, 21, 158, 26 },
				new byte[] { 32, 160, 161, 162, 163, 164, 165, 166, 167, 168, 169, 46, 60, 40, 43, 124 },
				new byte[] { 38, 170, 171, 172, 173, 174, 175, 176, 177, 178, 33, 36, 42, 41, 59, 94 },
				new byte[] { 45, 47, 179, 180, 181, 182, 183, 184, 185, 186, 187, 44, 37, 95, 62, 63 },
				new byte[] { 188, 189, 190, 191, 192, 193, 194, 195, 196, 96, 58, 35, 64, 39, 61, 34 },
				new byte[] { 197, 97, 98, 99, 100, 101, 102, 103, 104, 105, 198, 199, 200, 201, 202, 203 },
				new byte[] { 204, 106, 107, 108, 109, 110, 111, 112, 113, 114, 205, 206, 207, 208, 209, 210 },
				new byte[] { 211, 126, 115, 116, 117, 118, 119, 120, 121, 122, 212, 213, 214, 91, 215, 216 },
				new byte[] { 217, 218, 219, 220, 221, 222, 223, 224, 225, 226, 227, 228, 229, 93, 230, 231 },
				new byte[] { 123, 65, 66, 67, 68, 69, 70, 71, 72, 73, 232, 233, 234, 235, 236, 237 },
				new byte[] { 125, 74, 75, 76, 77, 78, 79, 80, 81, 82, 238, 239, 240, 241, 242, 243 },
				new byte[] { 92, 244, 83, 84, 85, 86, 87, 88, 89, 90, 245, 246, 247, 248, 249, 250 },
				new byte[] { 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 251, 252, 253, 254, 255, 159 }
			};
		}

		// Re-encodes len bytes from another character set. A source with rep 3, the value this
		// class's constructor gives every instance, already uses this encoding, so its bytes go
		// through useOrCopy. Any other source is decoded to a string by cset.toString and encoded
		// again with convert(string). Errors from either step are not caught here.
		[LineNumberTable(new byte[]
		{
			160, 241, 105, 42, 162, 107, 136
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convert(CharacterSet cset, byte[] inBytes, int offset, int len)
		{
			byte[] result;
			if (cset.rep == 3)
			{
				result = CharacterSet.useOrCopy(inBytes, offset, len);
			}
			else
			{
				string s = cset.toString(inBytes, offset, len);
				result = this.convert(s);
			}
			return result;
		}

		// Same as convert(string), but a SQLException yields three raw bytes of value 63 in place
		// of a partial encoding. Those bytes are returned as is, without passing through
		// utf8m2utfe.
		[LineNumberTable(new byte[]
		{
			160, 226, 83, 162, 129, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convertWithReplacement(string s)
		{
			byte[] result;
			try
			{
				result = this.convert(s);
			}
			catch (global::java.sql.SQLException)
			{
				result = new byte[]
				{
					63,
					63,
					63
				};
			}
			return result;
		}

		// Decodes one value at the walker's cursor using the same nibble dispatch and 101xxxxx
		// trail checks as toStringWithReplacement. It returns the value and moves w.next past the
		// one to four bytes it consumed. Nothing is caught here, so failures reach the caller.
		[LineNumberTable(new byte[]
		{
			160, 254, 103, 103, 103, 130, 100, 133,
			127, 0, 223, 50, 102, 165, 102, 165,
			104, 159, 0, 105, 102, 107, 165, 104,
			159, 0, 105, 102, 159, 0, 105, 102,
			109, 37, 130, 165, 103, 159, 0, 105,
			102, 159, 0, 105, 102, 159, 0, 105,
			102, 110, 39, 97, 38, 129, 162, 134,
			103
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override int decode(CharacterWalker w)
		{
			byte[] bytes = w.bytes;
			int position = w.next;
			int end = w.end;
			int result = 0;
			// An exhausted walker is reported through failUTFConversion rather than
			// failCharacterConversion.
			if (position >= end)
			{
				CharacterSet.failUTFConversion();
			}
			int lead = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])];
			switch (lead >> 4 & 15)
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
				result = (lead & 127);
				break;
			case 8:
			case 9:
				result = (lead & 31);
				break;
			case 12:
			case 13:
			{
				lead = (sbyte)(lead & 31);
				int second;
				if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				result = (lead << 5 | (second & 31));
				break;
			}
			case 14:
			{
				lead = (sbyte)(lead & 15);
				int second;
				if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				int third;
				if ((((third = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				result = (lead << 10 | (second & 31) << 5 | (third & 31));
				break;
			}
			case 15:
			{
				lead = (sbyte)(lead & 1);
				int second;
				if ((((second = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				int third;
				if ((((third = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				int fourth;
				if ((((fourth = CharacterSetUTFE.utfe2utf8m[this.high(bytes[position])][this.low(bytes[position++])]) >> 5) & 7) != 5)
				{
					CharacterSet.failCharacterConversion(this);
				}
				result = (lead << 15 | (second & 31) << 10 | (third & 31) << 5 | (fourth & 31));
				break;
			}
			default:
				CharacterSet.failCharacterConversion(this);
				break;
			}
			// The cursor is written back once, after the whole sequence has been read, so a
			// failure that throws leaves w.next where it was.
			w.next = position;
			return result;
		}

		// Appends one code value to the buffer using the same four size classes and bit layout as
		// convert(string). Each branch calls need with its exact byte count before reading
		// buffer.bytes, then writes at buffer.next and advances it by that count.
		[LineNumberTable(new byte[]
		{
			161, 68, 104, 37, 197, 108, 104, 134,
			133, 103, 104, 121, 54, 225, 60, 229,
			71, 133, 103, 121, 54, 225, 61, 229,
			70, 139, 103, 112, 121, 54, 129, 107,
			121, 54, 225, 57, 229, 74, 139, 103,
			113, 121, 54, 129, 112, 121, 54, 129,
			107, 121, 54, 225, 54, 229, 79, 103,
			113, 121, 54, 129, 113, 121, 54, 129,
			112, 121, 54, 129, 107, 121, 54, 225,
			5
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void encode(CharacterBuffer buffer, int value)
		{
			// Only 16-bit values are encodable. For example, 0x10000 needs a seventeenth bit that
			// the four-byte form lacks, so it goes to failUTFConversion and nothing is written.
			if (value > 65535)
			{
				CharacterSet.failUTFConversion();
				return;
			}
			if (value <= 31)
			{
				CharacterSet.need(buffer, 1);
				int utf8mByte = value | 128;
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int next;
				// Reads the cursor and advances it in one step; the byte is stored at the old
				// position.
				int position = next = characterBuffer.next;
				characterBuffer.next = next + 1;
				bytes[position] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				return;
			}
			if (value <= 127)
			{
				CharacterSet.need(buffer, 1);
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int next;
				int position = next = characterBuffer.next;
				characterBuffer.next = next + 1;
				bytes[position] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(value)][this.low(value)];
				return;
			}
			if (value <= 1023)
			{
				CharacterSet.need(buffer, 2);
				int utf8mByte = (value & 992) >> 5 | 192;
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int next;
				int position = next = characterBuffer.next;
				characterBuffer.next = next + 1;
				bytes[position] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				utf8mByte = ((value & 31) | 160);
				bytes[characterBuffer.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				return;
			}
			if (value <= 16383)
			{
				CharacterSet.need(buffer, 3);
				int utf8mByte = (value & 15360) >> 10 | 224;
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int next;
				int position = next = characterBuffer.next;
				characterBuffer.next = next + 1;
				bytes[position] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				utf8mByte = ((value & 992) >> 5 | 160);
				bytes[characterBuffer.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				utf8mByte = ((value & 31) | 160);
				bytes[characterBuffer.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8mByte)][this.low(utf8mByte)];
				return;
			}
			// Reached only for 16384..65535, since every smaller and larger value returned above.
			CharacterSet.need(buffer, 4);
			int utf8Byte = (value & 32768) >> 15 | 240;
			byte[] bytes2 = buffer.bytes;
			CharacterBuffer characterBuffer2 = buffer;
			int next2;
			int leadPosition = next2 = characterBuffer2.next;
			characterBuffer2.next = next2 + 1;
			bytes2[leadPosition] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
			utf8Byte = ((value & 31744) >> 10 | 160);
			bytes2[characterBuffer2.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
			utf8Byte = ((value & 992) >> 5 | 160);
			bytes2[characterBuffer2.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
			utf8Byte = ((value & 31) | 160);
			bytes2[characterBuffer2.next++] = (byte)CharacterSetUTFE.utf8m2utfe[this.high(utf8Byte)][this.low(utf8Byte)];
		}

		// Lossy whenever the source is not Unicode, so by this test another instance of this class
		// converts without loss.
		[LineNumberTable(166)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isLossyFrom(CharacterSet from)
		{
			return !from.isUnicode();
		}

		public override bool isUnicode()
		{
			return true;
		}

		// Decoding failures do not surface from this method: the work goes to
		// toStringWithReplacement, which turns a SQLException into "???".
		[LineNumberTable(256)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString(byte[] bytes, int byteOffset, int bytelen)
		{
			return this.toStringWithReplacement(bytes, byteOffset, bytelen);
		}

		// Accepts any source whose rep is at most 1024, which includes this class's own rep of 3.
		[LineNumberTable(new byte[]
		{
			121, 114
		})]
		public override bool isConvertibleFrom(CharacterSet from)
		{
			return from.rep <= 1024;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit()
		{
		}

		// The rep argument reaches the base constructor, but the field is then set to 3
		// regardless, so every instance reports the same rep.
		[LineNumberTable(new byte[]
		{
			110, 105, 7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSetUTFE(int rep) : base(rep)
		{
			this.rep = 3;
		}

		// The most bytes convert(string) or encode writes for one value, and the same factor
		// convert uses to size its buffer.
		internal const int MAXBYTEPERCHAR = 4;
		// Maps an intermediate byte to an encoded byte. It is filled by the static constructor and
		// read by convert and encode.
		internal static int[][] utf8m2utfe;
		// Maps an encoded byte back to an intermediate byte. It is read by toStringWithReplacement
		// and decode.
		internal static byte[][] utfe2utf8m;
	}
}
