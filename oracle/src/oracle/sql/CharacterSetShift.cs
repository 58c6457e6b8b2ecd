/*
 * Encodes and decodes a stateful character set in which byte 14 comes before double-byte
 * characters and byte 15 before single-byte ones. encode works out the current mode by scanning
 * the bytes already in the buffer, and adds a mode byte before a character whose width does not
 * match that mode. decode reads one or two bytes from the lead byte's range alone and keeps no
 * mode state. getInstance builds an instance only for a group 7 converter.
 */
using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.sql.converter;

namespace oracle.sql
{
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetShift : CharacterSetWithConverter
	{
		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverterShift";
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
			29, 169, 97, 6, 232, 70})]
		internal static CharacterSetShift getInstance(int oracleId, CharacterConverter converter)
		{
			// Group 7 converters only; any other group yields null.
			if (converter.getGroupId() == 7)
				return new CharacterSetShift(oracleId, (CharacterConverterShift)converter);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			19, 10})]
		internal CharacterSetShift(int oracleId, CharacterConverterShift converter) : base(oracleId, converter)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			44, 110, 110, 104, 173, 143, 114, 238, 61, 226,
			70, 144
		})]
		internal override int decode(CharacterWalker walker)
		{
			int i = walker.bytes[walker.next];
			walker.next++;
			// Lead bytes 128..160 and 224..255 take a second byte, e.g. 0x8A 0x41 gives 0x8A41;
			// bytes 14 and 15 come back as plain single-byte values.
			if (i > 223 || (i > 127 && i < 161))
			{
				if (walker.bytes.Length > walker.next)
				{
					i = (i << 8 | (walker.bytes[walker.next] & 255));
					walker.next++;
				}
				else
				{
					throw new SQLException("destination too small");
				}
			}
			return i;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			64, 103, 98, 130, 104, 46, 162, 98, 130, 104,
			46, 162, 98, 226, 52, 228, 79, 98, 98, 130,
			101, 229, 61, 232, 69, 100, 112, 99, 99, 135,
			99, 133, 135, 99, 133, 103, 100, 126, 46, 129,
			103, 126, 46, 129, 130, 127, 13, 229, 61, 228,
			17
		})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			// Scans backward from the write position for the most recent 14 or 15. If there is
			// none, as in an empty buffer, single-byte mode is assumed.
			int next = buffer.next;
			int shiftedIn = 1;
			while (--next >= 0)
			{
				if (buffer.bytes[next] == 15)
				{
					shiftedIn = 1;
					break;
				}
				if (buffer.bytes[next] == 14)
				{
					shiftedIn = 0;
					break;
				}
			}
			int i = 0;
			int byteCount = 1;
			while (ch >> (i + 8) != 0)
			{
				i = (short)(i + 8);
				byteCount = (short)(byteCount + 1);
			}
			// Codes that need more than two bytes cannot be written in either mode and throw
			// before anything is reserved.
			if (byteCount > 2)
			{
				throw new SQLException("Character invalid, too many bytes");
			}
			int needsShiftIn = 0;
			int needsShiftOut = 0;
			// A mode change costs one extra byte, added into byteCount so that need reserves room
			// for it as well.
			if (byteCount == 1 && shiftedIn == 0)
			{
				needsShiftIn = 1;
				byteCount = (short)(byteCount + 1);
			}
			if (byteCount == 2 && shiftedIn != 0)
			{
				needsShiftOut = 1;
				byteCount = (short)(byteCount + 1);
			}
			// Example on an empty buffer: 0x4142 writes 14, 0x41, 0x42. A following 0x41 finds
			// that 14 on its scan, so it writes 15, 0x41.
			CharacterSet.need(buffer, byteCount);
			if (needsShiftIn != 0)
			{
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer = buffer;
				int position = characterBuffer.next;
				CharacterBuffer current = characterBuffer;
				int writeAt = position;
				current.next = position + 1;
				bytes[writeAt] = 15;
			}
			if (needsShiftOut != 0)
			{
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer2 = buffer;
				int position = characterBuffer2.next;
				CharacterBuffer current2 = characterBuffer2;
				int writeAt = position;
				current2.next = position + 1;
				bytes[writeAt] = 14;
			}
			// The character's own bytes follow any mode byte, highest first.
			while (i >= 0)
			{
				byte[] bytes = buffer.bytes;
				CharacterBuffer characterBuffer3 = buffer;
				int position = characterBuffer3.next;
				CharacterBuffer current3 = characterBuffer3;
				int writeAt = position;
				current3.next = position + 1;
				bytes[writeAt] = (byte)(ch >> i & 255);
				i = (short)(i - 8);
			}
		}

		[HideFromJavaAttribute]
		static CharacterSetShift()
		{
			CharacterSetWithConverter.__clinit();
		}
	}
}
