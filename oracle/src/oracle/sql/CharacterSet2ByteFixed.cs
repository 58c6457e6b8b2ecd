/*
 * Handles a character set in which every code takes exactly two bytes, high byte first, for
 * converters of group id 6. decode always consumes two bytes from the walker. encode always
 * reserves and then writes two bytes to the buffer.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using oracle.sql.converter;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class CharacterSet2ByteFixed : CharacterSetWithConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void __clinit()
		{
		}

		[LineNumberTable(new byte[]
		{
			31, 169, 39, 232, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal static CharacterSet2ByteFixed getInstance(int newId, CharacterConverter convClass)
		{
			// Returns null when the converter's group id is not 6; otherwise the converter is cast
			// to CharacterConverter2ByteFixed.
			return (convClass.getGroupId() != 6) ? null : new CharacterSet2ByteFixed(newId, (CharacterConverter2ByteFixed)convClass);
		}

		[LineNumberTable(new byte[]
		{
			21, 234, 61
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSet2ByteFixed(int newId, CharacterConverter2ByteFixed charconv) : base(newId, charconv)
		{
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			45, 110, 142, 143, 114, 238, 61, 226,
			70, 112
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override int decode(CharacterWalker src)
		{
			int code = src.bytes[src.next++];
			// A second byte must remain in the array, or an SQLException is thrown. Example: 0x30
			// then 0x42 decode to 0x3042.
			if (src.bytes.Length > src.next)
			{
				code = (code << 8 | src.bytes[src.next++]);
			}
			else
			{
				string s = "destination too small";
				java.lang.Throwable.__n350b49d78442d68bfb57f494();
				throw new java.sql.SQLException(s);
			}
			return code;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			61, 103, 127, 5, 255, 3, 60
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override void encode(CharacterBuffer dst, int uChar)
		{
			CharacterSet.need(dst, 2);
			// Only the low 16 bits of uChar are kept. Example: 0x3042 is written as 0x30 and then
			// 0x42.
			dst.bytes[dst.next++] = (byte)(uChar >> 8 & 255);
			dst.bytes[dst.next++] = (byte)(uChar & 255);
		}

		[HideFromJava]
		static CharacterSet2ByteFixed()
		{
			CharacterSetWithConverter.__clinit();
		}

		internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverter2ByteFixed";

		internal const short MAX_7BIT = 127;

		internal const short MIN_8BIT_SB = 161;

		internal const short MAX_8BIT_SB = 223;

		/// <summary>
		/// Equals the number of bytes that decode reads and encode writes for each code.
		/// </summary>
		internal const short CHARLENGTH = 2;

		internal static java.lang.Class m_charConvSuperclass;
	}
}
