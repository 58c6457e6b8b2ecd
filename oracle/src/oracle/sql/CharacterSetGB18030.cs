/*
 * Decodes and encodes GB18030 characters as ints whose bytes are the encoded bytes, most
 * significant first, reading from a CharacterWalker and writing into a CharacterBuffer. decode
 * sorts by lead byte: 0..127 is one byte, a lead in 129..254 followed by a byte in 48..57 starts a
 * four-byte form, and any other high lead is taken with one following byte. encode works the other
 * way, writing one, two or four bytes depending on how large the code is. getInstance builds an
 * instance only for a group 9 converter.
 */
using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.sql.converter;

namespace oracle.sql
{
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetGB18030 : CharacterSetWithConverter
	{
		/// <summary>
		///static members
		/// </summary>
		internal const int MAX_7BIT = 127;
		internal static global::java.lang.Class m_charConvSuperclass;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			28, 170, 97, 6, 232, 70})]
		internal static CharacterSetGB18030 getInstance(int oracleId, CharacterConverter converter)
		{
			// Only group 9 converters are wrapped; any other converter yields null, and a group 9
			// converter that is not a CharacterConverterGB18030 fails at the cast.
			if (converter.getGroupId() == 9)
				return new CharacterSetGB18030(oracleId, (CharacterConverterGB18030)converter);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			18, 10})]
		internal CharacterSetGB18030(int oracleId, CharacterConverterGB18030 converter) : base(oracleId, converter)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			43, 110, 168, 148, 119, 119, 118, 182, 148, 121,
			121, 115, 147, 112, 50, 129, 49, 129, 47, 1,
			193, 238, 55, 226, 78, 110, 238, 47, 226, 86,
			240, 70, 111, 47, 130, 238, 26, 226, 106, 144
		})]
		internal override int decode(CharacterWalker walker)
		{
			// The lead byte is read as 0..255, and walker.next still points at it until the width
			// is known.
			int i = walker.bytes[walker.next];
			if (i > 127)
			{
				if (walker.bytes.Length > walker.next + 1)
				{
					// A lead in 129..254 with a second byte in 48..57 marks a four-byte sequence;
					// any other lead above 127 is taken as two bytes.
					if (walker.bytes[walker.next] >= 129 && walker.bytes[walker.next] <= 254 && (walker.bytes[walker.next + 1] >= 48 && walker.bytes[walker.next + 1] <= 57))
					{
						// Fewer than four bytes left for a four-byte form throws rather than
						// reading past the array.
						if (walker.bytes.Length > walker.next + 3)
						{
							if (walker.bytes[walker.next + 2] >= 129 && walker.bytes[walker.next + 2] <= 254 && (walker.bytes[walker.next + 3] >= 48 && walker.bytes[walker.next + 3] <= 57))
							{
								// Example: 0x81 0x30 0x81 0x30 gives 0x81308130.
								i = walker.bytes[walker.next] << 24 | walker.bytes[walker.next + 1] << 16 
									| walker.bytes[walker.next + 2] << 8 | walker.bytes[walker.next + 3];
								walker.next += 4;
							}
							else
							{
								// If bytes three and four do not fit the pattern, only the lead
								// byte is consumed and it is returned by itself.
								i = walker.bytes[walker.next];
								walker.next++;
							}
						}
						else
						{
							throw new SQLException("destination too small");
						}
					}
					else
					{
						// Example: 0xB0 0xA1 gives 0xB0A1; the trailing byte is not range-checked.
						i = walker.bytes[walker.next] << 8 | walker.bytes[walker.next + 1];
						walker.next += 2;
					}
				}
				else
				{
					// A high byte as the last byte of the array throws.
					throw new SQLException("destination too small");
				}
			}
			else
			{
				walker.next++;
			}
			return i;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			97, 98, 98, 130, 101, 229, 61, 232, 69, 134,
			98, 226, 61, 226, 69, 133, 98, 226, 61, 226,
			71, 98, 130, 103, 130, 127, 8, 229, 61, 228,
			39
		})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			int i = 0;
			int byteCount = 0;
			while (i < 32 && ch >> i != 0)
			{
				i = (short)(i + 8);
				byteCount = (short)(byteCount + 1);
			}
			// The width is chosen from the code. Any bits above 16 give four bytes, any above 8
			// give two, otherwise one. For example, 0x12345 is written as 0x00 0x01 0x23 0x45.
			if (ch >> 16 != 0)
			{
				i = 24;
				byteCount = 4;
			}
			else if (ch >> 8 != 0)
			{
				i = 8;
				byteCount = 2;
			}
			else
			{
				i = 0;
				byteCount = 1;
			}
			// Room for byteCount bytes is reserved before the loop writes from shift i down to 0,
			// highest byte first.
			CharacterSet.need(buffer, byteCount);
			while (i >= 0)
			{
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int position = characterBuffer.next;
				CharacterBuffer current = characterBuffer;
				int writeAt = position;
				current.next = position + 1;
				bytes[writeAt] = (byte)(ch >> i & 255);
				i = (short)(i - 8);
			}
		}

		[HideFromJavaAttribute]
		static CharacterSetGB18030()
		{
			CharacterSetWithConverter.__clinit();
		}
	}
}
