/*
 * Reads and writes this character set's characters as ints built from their bytes, most
 * significant byte first. decode takes a byte up to 127 by itself, a lead of 143 with up to two
 * more bytes, and any other high lead with one more byte. encode writes as many bytes as the
 * code's value needs. getInstance builds an instance only for a group 2 converter.
 */
using System;

using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.sql.converter;

namespace oracle.sql
{
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetJAEUC : CharacterSetWithConverter
	{
		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverterJAEUC";
		[NonSerialized]
		internal const short MAX_7BIT = 127;
		[NonSerialized]
		internal const short LEADINGCODE = 143;
		internal static global::java.lang.Class m_charConvSuperclass;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			30, 169, 97, 6, 232, 70})]
		internal static CharacterSetJAEUC getInstance(int oracleId, CharacterConverter converter)
		{
			// Group 2 converters only; any other group yields null.
			if (converter.getGroupId() == 2)
				return new CharacterSetJAEUC(oracleId, (CharacterConverterJAEUC)converter);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			20, 10})]
		internal CharacterSetJAEUC(int oracleId, CharacterConverterJAEUC converter) : base(oracleId, converter)
		{
		}

		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			45, 110, 110, 136, 168, 146, 114, 238, 58, 226,
			76, 132, 143, 114, 238, 59, 232, 74
		})]
		internal override int decode(CharacterWalker walker)
		{
			int i = walker.bytes[walker.next];
			// The lead byte is consumed before the width is known, so walker.next always advances
			// by at least one.
			walker.next++;
			if (i > 127)
			{
				if (i != 143)
				{
					// At the end of the array the lone lead byte is returned without error.
					if (walker.bytes.Length > walker.next)
					{
						i = (i << 8 | walker.bytes[walker.next]);
						walker.next++;
					}
				}
				else
				{
					// Lead 143 takes two more bytes, e.g. 0x8F 0xA1 0xA2 gives 0x8FA1A2; a
					// truncated tail returns only the bytes present.
					for (int extra = 0; extra < 2; extra++)
					{
						if (walker.bytes.Length > walker.next)
						{
							i = (i << 8 | walker.bytes[walker.next]);
							walker.next++;
						}
					}
				}
			}
			return i;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			77, 98, 98, 130, 101, 229, 61, 232, 72, 103,
			130, 127, 8, 229, 61, 228, 51
		})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			int i = 0;
			int byteCount = 1;
			// Widens by one byte while the shifted value still exceeds 255: 0xA4A2 stops at i=8
			// with two bytes, 0x8FA1A2 at i=16 with three.
			while ((ch >> i) > 255)
			{
				i = (short)(i + 8);
				byteCount = (short)(byteCount + 1);
			}
			// Reserves byteCount bytes up front. The loop then writes exactly i/8+1 bytes, highest
			// first.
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
		static CharacterSetJAEUC()
		{
			CharacterSetWithConverter.__clinit();
		}
	}
}
