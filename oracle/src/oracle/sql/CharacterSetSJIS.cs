/*
 * Reads and writes this character set's characters as ints whose bytes are the encoded bytes,
 * highest first. decode treats bytes up to 127 and 161..223 as single-byte characters and any
 * other lead as the first of two bytes. encode writes as many bytes as the value needs.
 * getInstance builds an instance only for a group 4 converter.
 */
using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.sql.converter;

namespace oracle.sql
{
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetSJIS : CharacterSetWithConverter
	{
		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverterSJIS";
		internal const short MAX_7BIT = 127;
		internal const short MIN_8BIT_SB = 161;
		internal const short MAX_8BIT_SB = 223;
		internal static global::java.lang.Class m_charConvSuperclass;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			31, 169, 97, 6, 232, 70})]
		internal static CharacterSetSJIS getInstance(int oracleId, CharacterConverter converter)
		{
			// Group 4 converters only; any other group yields null.
			if (converter.getGroupId() == 4)
				return new CharacterSetSJIS(oracleId, (CharacterConverterSJIS)converter);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			21, 10})]
		internal CharacterSetSJIS(int oracleId, CharacterConverterSJIS converter) : base(oracleId, converter)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			46, 110, 110, 104, 173, 143, 114, 238, 61, 226,
			70, 144
		})]
		internal override int decode(CharacterWalker walker)
		{
			int i = walker.bytes[walker.next];
			walker.next++;
			// Lead bytes 128..160 and 224..255 start a two-byte character; 0..127 and 161..223
			// stand alone.
			if (i > 223 || (i > 127 && i < 161))
			{
				if (walker.bytes.Length > walker.next)
				{
					// Example: 0x82 0xA0 gives 0x82A0.
					i = (i << 8 | (walker.bytes[walker.next] & 0xFF));
					walker.next++;
				}
				else
				{
					// A two-byte lead as the final byte throws, and by then walker.next has
					// already moved past it.
					throw new SQLException("destination too small");
				}
			}
			return i;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			66, 98, 98, 130, 101, 229, 61, 232, 72, 103,
			130, 127, 8, 229, 61, 228, 51
		})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			// Counts the significant bytes of ch. The shift i ends at the highest byte, and byteCount is
			// what gets reserved in the buffer.
			int i = 0;
			int byteCount = 1;
			// The unsigned shift lets a negative code finish counting. 0x82A0 stops at i=8 with
			// two bytes, and any code with its top byte set reaches i=24 with four.
			while (i < 24 && (uint)ch >> (i + 8) != 0)
			{
				i = (short)(i + 8);
				byteCount = (short)(byteCount + 1);
			}
			CharacterSet.need(buffer, byteCount);
			// Writes from shift i down to 0, so 0x82A0 becomes 0x82 then 0xA0.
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
		static CharacterSetSJIS()
		{
			CharacterSetWithConverter.__clinit();
		}
	}
}
