/*
 * Implements big-endian UTF-16 as the set with rep 4, working on bytes directly instead of through
 * a converter. toString delegates to toStringWithReplacement, which turns the bytes into chars and
 * then into a string. convert turns a string into bytes through a CharacterSet helper. The
 * overload that takes a source set reuses or copies the bytes when that source has the same rep.
 * Otherwise it decodes them with the source's toString and re-encodes the result. decode and
 * encode move one 16-bit unit at a time through a walker or a buffer.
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
	internal sealed class CharacterSetAL16UTF16 : CharacterSet, CharacterRepConstants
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
			char[] chars = CharacterSet.AL16UTF16BytesToJavaChars(args, p, n);
			return java.lang.String.newhelper(chars);
		}

		[LineNumberTable(new byte[]
		{
			159,
			178,
			105,
			7
		}), MethodImpl(MethodImplOptions.NoInlining)]
		internal CharacterSetAL16UTF16(int newId) : base(newId)
		{
			// The rep value 4 identifies this set; the convert overload below checks a source's
			// rep against it.
			this.rep = 4;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(72), MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convert(string args)
		{
			return CharacterSet.stringToAL16UTF16Bytes(args);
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
			// Example: a source with rep 4 hands its range to useOrCopy unchanged. Any other
			// source goes through a string first.
			return (args.rep != 4) ? CharacterSet.stringToAL16UTF16Bytes(args.toString(p, n, n5)) : CharacterSet.useOrCopy(p, n, n5);
		}

		[LineNumberTable(76), MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] convertWithReplacement(string args)
		{
			// Produces the same bytes as convert(string); this class has no separate replacement
			// path.
			return CharacterSet.stringToAL16UTF16Bytes(args);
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
			if (position + 2 >= cw.end)
			{
				CharacterSet.failUTFConversion();
			}
			int firstAt = position++;
			int first = bytes[firstAt];
			int secondAt = position++;
			int second = bytes[secondAt];
			// The mask keeps first in the high byte only. Example: 0x30 then 0x42 give 0x3042.
			// cw.next is updated only after both reads.
			int unit = first << 8 & 65280 | second;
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
			// Values above 65535 cannot fit in one 16-bit unit, so they go to failUTFConversion
			// and nothing is written.
			if (uChar > 65535)
			{
				CharacterSet.failUTFConversion();
			}
			else
			{
				CharacterSet.need(dst, 2);
				dst.bytes[dst.next++] = (byte)(uChar >> 8 & 255);
				dst.bytes[dst.next++] = (byte)(uChar & 255);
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
			return this.toStringWithReplacement(args, p, n);
		}

		[HideFromJava]
		static CharacterSetAL16UTF16()
		{
			CharacterSet.bty();
		}
	}
}
