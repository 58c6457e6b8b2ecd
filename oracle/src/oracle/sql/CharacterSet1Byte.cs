/*
 * Maps each code to exactly one byte for a converter of group id 0, which is kept by the base
 * class. decode reads one byte from the walker and moves its cursor by one. encode reserves one
 * byte with need and then writes the code.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.sql.converter;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class CharacterSet1Byte : CharacterSetWithConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void __clinit()
		{
		}

		[LineNumberTable(new byte[]
		{
			28, 168, 97, 6, 232, 70
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal static CharacterSet1Byte getInstance(int newId, CharacterConverter convClass)
		{
			// Returns null when the converter's group id is not 0; otherwise the converter is cast
			// to CharacterConverter1Byte.
			return (convClass.getGroupId() != 0) ? null : new CharacterSet1Byte(newId, (CharacterConverter1Byte)convClass);
		}

		[LineNumberTable(new byte[]
		{
			18,
			10
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSet1Byte(int newId, CharacterConverter1Byte charconv) : base(newId, charconv)
		{
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			43, 110, 110
		})]
		internal override int decode(CharacterWalker src)
		{
			// The byte is read unsigned, so the result is always in the range 0..255.
			return src.bytes[src.next++];
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			51, 103, 136, 111, 238, 58
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override void encode(CharacterBuffer dst, int uChar)
		{
			CharacterSet.need(dst, 1);
			if (uChar < 256)
			{
				dst.bytes[dst.next++] = (byte)uChar;
			}
		}

		[HideFromJava]
		static CharacterSet1Byte()
		{
			CharacterSetWithConverter.__clinit();
		}

		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverter1Byte";

		internal static java.lang.Class m_charConvSuperclass;
	}
}
