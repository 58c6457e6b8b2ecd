/*
 * Encodes and decodes a character set where a code of 127 or less takes one byte and a larger code
 * takes a two-byte pair, high byte first. getInstance builds an instance only for a converter
 * whose group id is 1 and passes that converter to the base class. decode reads one code from a
 * walker's bytes and moves its cursor past them. encode reserves space with need and then appends
 * the code's significant bytes, highest first.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.sql.converter;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class CharacterSet12Byte : CharacterSetWithConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void __clinit()
		{
		}

		[LineNumberTable(new byte[]
		{
			32, 169, 97, 6, 232, 70
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal static CharacterSet12Byte getInstance(int newId, CharacterConverter convClass)
		{
			// Returns null when the converter's group id is not 1. The cast to
			// CharacterConverter12Byte is reached only after that check passes.
			return (convClass.getGroupId() != 1) ? null : new CharacterSet12Byte(newId, (CharacterConverter12Byte)convClass);
		}

		[LineNumberTable(new byte[]
		{
			22,
			10
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSet12Byte(int newId, CharacterConverter12Byte charconv) : base(newId, charconv)
		{
		}

		[Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			47, 110, 110, 165, 143, 114, 238, 61,
			226, 70, 144
		})]
		internal override int decode(CharacterWalker src)
		{
			// C# bytes are unsigned, so code is 0..255 here and a lead byte above MAX_7BIT is seen
			// as high, not negative.
			int code = src.bytes[src.next++];
			if (code > 127)
			{
				// A trail byte must still be present in the array; if it is not, an SQLException
				// is thrown instead of returning a partial code.
				if (src.bytes.Length > src.next)
				{
					// Example: lead byte 0x81 followed by 0x40 gives 0x8140, and the cursor ends
					// two bytes past where it started.
					code = (code << 8 | src.bytes[src.next++]);
				}
				else
				{
					string s = "destination too small";
					java.lang.Throwable.__n350b49d78442d68bfb57f494();
					throw new java.sql.SQLException(s);
				}
			}
			return code;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			66, 98, 98, 130, 101, 229, 61, 232,
			72, 103, 130, 127, 8, 229, 61, 228,
			51
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override void encode(CharacterBuffer dst, int uChar)
		{
			int shift = 0;
			int byteCount = 1;
			// shift ends at the shift of the highest nonzero byte group, and byteCount counts bytes to
			// reserve. For 0 the loop never runs and one byte is written.
			while (uChar >> (shift + 8) != 0)
			{
				shift = (short)(shift + 8);
				byteCount = (short)(byteCount + 1);
			}
			// Space for every byte is reserved before any is written, so need sees the full count
			// at once.
			CharacterSet.need(dst, byteCount);
			while (shift >= 0)
			{
				// Example: 0x8140 leaves shift 8 and byteCount 2, so 0x81 and then 0x40 are
				// written. 0x41 writes the single byte 0x41.
				dst.bytes[dst.next++] = (byte)(uChar >> shift & 255);
				shift = (short)(shift - 8);
			}
		}

		[HideFromJava]
		static CharacterSet12Byte()
		{
			CharacterSetWithConverter.__clinit();
		}

		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverter12Byte";

		internal const int MAX_7BIT = 127;

		internal static java.lang.Class m_charConvSuperclass;
	}
}
