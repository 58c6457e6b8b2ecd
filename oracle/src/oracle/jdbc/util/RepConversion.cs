/*
 * Converts integers and byte arrays to and from uppercase ASCII hex digits, one digit per 4-bit
 * nibble. nibbleToHex and asciiHexToNibble are the single-digit primitives that every other
 * conversion here calls. The toHex overloads and printInHex overloads emit fixed-width,
 * most-significant-digit-first text, while bArray2nibbles, nibbles2bArray and bArray2String map
 * each byte to a high/low digit pair. No state is shared, so calls can happen in any order.
 */
namespace oracle.jdbc.util
{
	using System;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class RepConversion : global::java.lang.Object
	{
		/// <summary>
		/// Only the low four bits of the input are used, so digits are always 0-9 or uppercase A-F;
		/// e.g. 0x3C masks to 12, giving 12-10+65 = 'C'.
		/// </summary>
		public static byte nibbleToHex(byte b)
		{
			int i = (sbyte)b;
			i = (sbyte)(i & 15);
			return (byte)(sbyte)(i >= 10?i - 10 + 65:i + 48);
		}

		/// <summary>
		/// Accepts either letter case; any byte that is not a hex digit is returned unchanged
		/// rather than mapped into 0-15.
		/// </summary>
		public static byte asciiHexToNibble(byte b)
		{
			int i = (sbyte)b;
			int nibble;
			if (i >= 97 && i <= 102) {
				nibble = (sbyte)(i - 97 + 10);
			}
			else if (i >= 65 && i <= 70) {
				nibble = (sbyte)(i - 65 + 10);
			}
			else if (i >= 48 && i <= 57) {
				nibble = (sbyte)(i - 48);
			}
			else {
				nibble = i;
			}
			return (byte)nibble;
		}

		[LineNumberTable(new byte[]{ 160, 228, 98, 135, 134, 110, 229, 61, 232, 80 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] toHex(int i)
		{
			// Eight digits cover all 32 bits, so the output always has leading zeros and negatives
			// come out as two's complement; e.g. 255 gives "000000FF" and -1 gives "FFFFFFFF".
			int len = 8;
			byte[] result = new byte[len];
			// Filling from the last index backwards puts the least significant nibble at the end
			// of the array.
			for (int arrayIndex = len - 1; arrayIndex >= 0; arrayIndex--)
			{
				result[arrayIndex] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(i & 15));
				i = i >> 4;
			}
			return result;
		}

		[LineNumberTable(new byte[]{ 160, 192, 99, 135, 134, 112, 229, 61, 232, 81 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] toHex(long l)
		{
			// Sixteen digits cover the full 64 bits, with the same zero padding and
			// two's-complement handling as the int overload.
			int len = 16;
			byte[] result = new byte[len];
			for (int arrayIndex = len - 1; arrayIndex >= 0; arrayIndex--)
			{
				result[arrayIndex] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(int)(l & 15));
				l = l >> 4;
			}
			return result;
		}

		[LineNumberTable(new byte[]{ 159, 48, 98, 98, 135, 134, 110, 229, 61, 232, 81 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] toHex(short s)
		{
			// Widening sign-extends the short, but only four nibbles (16 bits) are read, so -1
			// yields "FFFF".
			int i = s;
			int len = 4;
			byte[] result = new byte[len];
			for (int arrayIndex = len - 1; arrayIndex >= 0; arrayIndex--)
			{
				result[arrayIndex] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(i & 15));
				i = (short)(i >> 4);
			}
			return result;
		}

		[LineNumberTable(new byte[]{ 97, 132, 119, 244, 61, 233, 49 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void bArray2nibbles(byte[] barr1, byte[] barr2)
		{
			// The caller must supply barr2 with at least twice barr1's length, since byte i writes
			// positions 2i and 2i+1.
			for (int i = 0; i < barr1.Length; i++)
			{
				// Masking with 240 after the signed cast discards the extended sign bits, so the
				// shift yields 0-15; e.g. 0xA5 gives 'A' then '5'.
				barr2[i * 2] = (byte)(sbyte)nibbleToHex((byte)(sbyte)(((sbyte)barr1[i] & 240) >> 4));
				barr2[i * 2 + 1] = (byte)(sbyte)nibbleToHex((byte)(sbyte)((sbyte)barr1[i] & 15));
			}
		}

		[LineNumberTable(new byte[]{ 160, 105, 170, 132, 113, 249, 61, 233, 81 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] nibbles2bArray(byte[] barr)
		{
			// Integer division means an odd-length input silently drops its final digit.
			byte[] result = new byte[barr.Length / 2];
			for (int i = 0; i < result.Length; i++)
			{
				// The high digit is shifted into the upper nibble first, then the low digit is
				// OR-ed in; "3F" becomes 0x3F.
				result[i] = (byte)(sbyte)((sbyte)asciiHexToNibble((byte)(sbyte)barr[i * 2]) << 4);
				result[i] = (byte)(sbyte)((sbyte)result[i] | (sbyte)asciiHexToNibble((byte)(sbyte)barr[i * 2 + 1]));
			}
			return result;
		}

		[LineNumberTable(new byte[]{ 125, 111, 132, 122, 245, 61, 233, 81 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string bArray2String(byte[] barr)
		{
			// Capacity is preset to two characters per byte, the exact final length.
			global::java.lang.StringBuffer str = new global::java.lang.StringBuffer(barr.Length * 2);
			for (int i = 0; i < barr.Length; i++)
			{
				str.append((char)(sbyte)nibbleToHex((byte)(sbyte)(((sbyte)barr[i] & 240) >> 4)));
				str.append((char)(sbyte)nibbleToHex((byte)(sbyte)((sbyte)barr[i] & 15)));
			}
			return str.toString();
		}

		[LineNumberTable(new byte[]{ 159, 132, 99, 123, 248, 49 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void printInHex(byte b)
		{
			int i = (sbyte)b;
			// Writes two digits to Java standard output with no separator or newline, so repeated
			// calls concatenate.
			global::java.lang.System.@out.print((char)(sbyte)nibbleToHex((byte)(sbyte)((i & 240) >> 4)));
			global::java.lang.System.@out.print((char)(sbyte)nibbleToHex((byte)(sbyte)(i & 15)));
		}

		[LineNumberTable(new byte[]{ 160, 158, 103, 243, 50 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void printInHex(int i)
		{
			byte[] bStr = toHex(i);
			// The digit bytes are all ASCII, so UTF-8 decoding maps each byte to one character.
			global::java.lang.System.@out.print(global::System.Text.Encoding.UTF8.GetString(bStr, 0, bStr.Length));
		}

		[LineNumberTable(new byte[]{ 160, 141, 103, 243, 50 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void printInHex(long l)
		{
			byte[] bStr = toHex(l);
			global::java.lang.System.@out.print(global::System.Text.Encoding.UTF8.GetString(bStr, 0, bStr.Length));
		}

		[LineNumberTable(new byte[]{ 159, 70, 98, 103, 243, 50 })]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void printInHex(short s)
		{
			int i = s;
			byte[] bStr = toHex((short)i);
			global::java.lang.System.@out.print(global::System.Text.Encoding.UTF8.GetString(bStr, 0, bStr.Length));
		}

		[LineNumberTable(19)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RepConversion()
		{
		}
	}

	public class Login : global::java.lang.Object
	{
		[LineNumberTable(143)]
		public static byte[] generateResponse(string str1, string str2, byte[] barr)
		{
			return new byte[0] {};
		}

		[LineNumberTable(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Login()
		{
		}
	}
}
