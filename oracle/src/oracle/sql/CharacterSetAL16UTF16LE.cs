/*
 * Implements little-endian UTF-16 as the set with rep 5; it mirrors the big-endian class except
 * for byte order. toString delegates to toStringWithReplacement, which converts the bytes to chars
 * and then to a string. Both convert forms produce little-endian bytes. The overload that takes a
 * source set reuses or copies the bytes when that source also has rep 5; otherwise it decodes them
 * to a string with the source's toString and re-encodes it. decode and encode handle one 16-bit
 * unit per call, low byte first.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Implements(new string[]
	{
		"oracle.sql.CharacterRepConstants"
	}), Modifiers(Modifiers.Synchronized)]
	internal sealed class CharacterSetAL16UTF16LE : CharacterSet, CharacterRepConstants
	{
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void __clinit()
		{
		}

		[LineNumberTable(new byte[]
		{
			9,
			105
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toStringWithReplacement(byte[] args, int p, int n)
		{
			char[] chars = CharacterSet.AL16UTF16LEBytesToJavaChars(args, p, n);
			return java.lang.String.newhelper(chars);
		}

		[LineNumberTable(new byte[]
		{
			159,
			178,
			105,
			7
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSetAL16UTF16LE(int newId) : base(newId)
		{
			// The rep value 5 identifies this set and is the value the convert overload below
			// compares against.
			this.rep = 5;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(72), MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convert(string args)
		{
			return CharacterSet.stringToAL16UTF16LEBytes(args);
		}

		[LineNumberTable(new byte[]
		{
			34,
			105,
			42,
			162,
			107,
			135
		}), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convert(CharacterSet args, byte[] p, int n, int n5)
		{
			// Example: a source with rep 5 returns the range via useOrCopy with no decoding. A
			// big-endian source with rep 4 is decoded by its own toString and re-encoded, which
			// swaps the byte order.
			return (args.rep != 5) ? CharacterSet.stringToAL16UTF16LEBytes(args.toString(p, n, n5)) : CharacterSet.useOrCopy(p, n, n5);
		}

		[LineNumberTable(76), MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convertWithReplacement(string args)
		{
			// Produces the same bytes as convert(string); no separate replacement handling exists
			// here.
			return CharacterSet.stringToAL16UTF16LEBytes(args);
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			51,
			103,
			103,
			167,
			102,
			133,
			104,
			105,
			110,
			103
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override int decode(CharacterWalker cw)
		{
			byte[] bytes = cw.bytes;
			int position = cw.next;
			// The range check runs first, before any byte is read or the cursor is moved.
			if (position + 2 >= cw.end)
			{
				CharacterSet.failUTFConversion();
			}
			int firstAt = position++;
			int first = bytes[firstAt];
			int secondAt = position++;
			int second = bytes[secondAt];
			// Combines the first byte as low and the second as high, masked to 0..65535. E.g. 0x41
			// then 0x00 gives 0x0041.
			int unit = second << 8 & 65280 | first;
			// The cursor is advanced by two only after both bytes are combined.
			cw.next = position;
			return unit;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			67,
			104,
			37,
			162,
			103,
			127,
			5,
			255,
			3,
			58
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal override void encode(CharacterBuffer dst, int uChar)
		{
			// A value above 65535 cannot be held in one unit, so failUTFConversion is called and
			// nothing is written.
			if (uChar > 65535)
			{
				CharacterSet.failUTFConversion();
			}
			else
			{
				CharacterSet.need(dst, 2);
				// Writes two bytes with the lower-order byte first, after reserving room for
				// both.
				dst.bytes[dst.next++] = (byte)(uChar & 255);
				dst.bytes[dst.next++] = (byte)(uChar >> 8 & 255);
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			189,
			114
		})]
		public override bool isConvertibleFrom(CharacterSet a)
		{
			// Accepts any source whose rep is at most 1024.
			return a.rep <= 1024;
		}

		[LineNumberTable(42), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isLossyFrom(CharacterSet a)
		{
			// Reports loss for every source that is not Unicode. Sources whose isUnicode is true,
			// including this class, are not lossy.
			return !a.isUnicode();
		}

		public override bool isUnicode()
		{
			return true;
		}

		[LineNumberTable(66), Throws(new string[] { "java.sql.SQLException" }), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString(byte[] args, int p, int n)
		{
			// Gives the same result as toStringWithReplacement, since there is no separate strict
			// decoding path.
			return this.toStringWithReplacement(args, p, n);
		}

		[HideFromJava]
		static CharacterSetAL16UTF16LE()
		{
			CharacterSet.bty();
		}
	}
}
