/*
 * Handles a fixed four-byte character set whose first two bytes must be one of the leading codes
 * supplied by the converter. The constructor copies those codes into m_leadingCodes, and decode
 * and encode both check against that array. decode reads four bytes into one int, and encode
 * writes an int back out as four bytes. A character whose leading part is not listed throws
 * SQLException in both directions. getInstance builds an instance only for a group 3 converter.
 */
using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.sql.converter;

namespace oracle.sql
{
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetLCFixed : CharacterSetWithConverter
	{
		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverterLCFixed";
		internal const int CHARLENGTH = 4;
		internal static global::java.lang.Class m_charConvSuperclass;
		/// <summary>
		/// Valid two-byte leading codes, filled once in the constructor and read by decode and
		/// encode.
		/// </summary>
		internal char[] m_leadingCodes;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			36, 169, 97, 6, 232, 70})]
		internal static CharacterSetLCFixed getInstance(int oracleId, CharacterConverter converter)
		{
			// Group 3 converters only; any other group yields null.
			if (converter.getGroupId() == 3)
				return new CharacterSetLCFixed(oracleId, (CharacterConverterLCFixed)converter);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			25, 106, 236, 61})]
		internal CharacterSetLCFixed(int oracleId, CharacterConverterLCFixed converter) : base(oracleId, converter)
		{
			CharacterSetLCFixed _ = this;
			this.m_leadingCodes = converter.getLeadingCodes();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			51, 113, 144, 111, 47, 130, 132, 171, 98, 132,
			31, 5, 200, 226, 54, 241, 78
		})]
		internal override int decode(CharacterWalker walker)
		{
			// Every character is exactly four bytes, so fewer than four remaining throws before
			// anything is read.
			if (walker.bytes.Length - walker.next < 4)
			{
				throw new SQLException("destination too small");
			}
			// The first two bytes form the leading code. walker.next does not move until a match
			// is found, so a failure leaves the walker where it was.
			int leadingCode = walker.bytes[walker.next] << 8 | walker.bytes[walker.next + 1];
			// A linear search in which each char entry compares as its unsigned 16-bit value.
			for (int codeIndex = 0; codeIndex < this.m_leadingCodes.Length; codeIndex++)
			{
				if (leadingCode == this.m_leadingCodes[codeIndex])
				{
					int value = 0;
					// Reads all four bytes, leading code included, into one int: 0x12 0x34 0x56
					// 0x78 gives 0x12345678.
					for (int byteIndex = 0; byteIndex < 4; byteIndex++)
					{
						int shifted = value << 8;
						byte[] bytes = walker.bytes;
						CharacterWalker characterWalker = walker;
						int position = characterWalker.next;
						CharacterWalker current = characterWalker;
						int readAt = position;
						current.next = position + 1;
						value = (int)((uint)shifted | bytes[readAt]);
					}
					return value;
				}
			}
			throw new SQLException("Leading code invalid");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			77, 101, 135, 171, 103, 132, 31, 12, 200, 225,
			54, 241, 78
		})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			// The upper 16 bits of ch must be a known leading code. For example, a code L with low
			// half 0x1234 is written as L's two bytes, then 0x12, 0x34. The upper 16 bits are taken
			// unsigned, so a leading code with the high bit set can match.
			int leadingCode = ch >> 16 & 0xFFFF;
			for (int codeIndex = 0; codeIndex < this.m_leadingCodes.Length; codeIndex++)
			{
				if (leadingCode == this.m_leadingCodes[codeIndex])
				{
					// Four bytes are reserved only after the code is accepted, so a rejected code
					// writes nothing.
					CharacterSet.need(buffer, 4);
					// byteIndex runs from 3 down to 0, writing the highest byte first, the order
					// decode reads them in.
					for (int byteIndex = 3; byteIndex >= 0; byteIndex--)
					{
						byte[] bytes = buffer.bytes;
						CharacterBuffer characterBuffer = buffer;
						int position = characterBuffer.next;
						CharacterBuffer current = characterBuffer;
						int writeAt = position;
						current.next = position + 1;
						bytes[writeAt] = (byte)(ch >> 8 * byteIndex & 255);
					}
					return;
				}
			}
			throw new SQLException("Leading code invalid");
		}

		[HideFromJavaAttribute]
		static CharacterSetLCFixed()
		{
			CharacterSetWithConverter.__clinit();
		}
	}
}
