/*
 * Performs arithmetic directly on encoded number byte arrays. Byte 0 holds the sign and a base-100
 * exponent, and each following byte holds one base-100 digit, stored as d+1 when positive and as
 * 101-d when negative; a negative value may also end in an extra 102 byte. lnxabs and lnxadd strip
 * that trailing byte, work on the digit bytes with the static sign and carry tables, then pass the
 * result to _setLength, which trims it and restores the trailing byte on short negatives.
 * Infinities and zero come from NUMBER's factory methods, and lnxadd rounds its result to at most
 * 20 digits.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace oracle.sql
{
	[Implements(new string[]
	{
		"oracle.sql.LnxLib"
	})]
	[Modifiers(Modifiers.Super)]
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static byte[] lnxqone;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static byte[] lnxqtwo;

		// Selector codes for lnxqtri; lnxatan passes LNXQATAN.
		private const int LNXQACOS = 0;
        private const int LNXQASIN = 1;
        private const int LNXQATAN = 2;
        private const int LNXQCOS = 3;
        private const int LNXQSIN = 4;
        private const int LNXQTAN = 5;
        private const int LNXQCSH = 6;
        private const int LNXQSNH = 7;
        private const int LNXQTNH = 8;
        private const int LNXQEXP = 9;

		// The methods below write these values as literals rather than by name: 20 as the digit
		// cap in lnxadd, 100 and 10000 in the digit splitters, and 255 as the top exponent and the
		// exponent-byte mask.
		private const int LNXM_NUM = 22;
		private const int LNXDIGS = 20;
		private const int LNXSGNBT = 128;
		private const int LNXEXPMX = 127;
		private const int LNXEXPMN = 0;
		private const int LNXEXPBS = 64;
		private const int LNXBASE = 100;
		private const int LNXMXFMT = 64;
		private const int LNXMXOUT = 40;
		private const int LNXDIV_LNXBASE_SQUARED = 10000;
		private const int MINUB1MAXVAL = 255;
		private const double ORANUM_FBASE = 100.0;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int LNXQNOSGN;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private char LNXNFT_COMMA;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int LNXBYTEMASK;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int LNXSHORTMASK;

		private static byte[] LnxqFirstDigit;

		// Indexed by a digit byte, it gives the byte for the same magnitude in the opposite sign's
		// encoding; _negateNumber and lnxadd's rounding check both use it.
		private static byte[] LnxqNegate;

		private static byte[] LnxqTruncate_P;

		private static byte[] LnxqTruncate_N;

		private static byte[] LnxqRound_P;

		private static byte[] LnxqRound_N;

		private static byte[][] LnxqComponents_P;

		private static byte[][] LnxqComponents_N;

		// Per-digit add tables for lnxadd's overlap loop, one for each sign case: PPP when both
		// operands are positive, NNN when both are negative, PNP for mixed signs with a positive
		// result, PNN for mixed signs with a negative result.
		private static byte[][] LnxqAdd_PPP;

		private static byte[][] LnxqAdd_NNN;

		private static byte[][] LnxqAdd_PNP;

		private static byte[][] LnxqAdd_PNN;

		private static byte[] LnxsubIdentity;

		// Sign-specific lookup tables that digitPtr reads by row and column.
		private static byte[][] LnxqDigit_P;

		private static byte[][] LnxqDigit_N;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static double[][] powerTable;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static double[][] factorTable;

		private char[] lnx_chars;

		// Adds one hexadecimal digit, shifted left by `shift` bits, to `value`. Lower-case and
		// upper-case a-f both give 10-15, and any other character is taken as a decimal digit
		// offset from '0'. Example: 'b' with shift 4 and value 3 gives 3 + (11 << 4) = 179.
		private long LNXQH2N_DIGIT(char digit, int shift, long value)
		{
            int code = digit;
            long result;
            if (code >= 97 && code <= 102)
			{
				result = value + ((code - 97 + 10) << shift);
			}
            else if (code >= 65 && code <= 70)
			{
				result = value + ((code - 65 + 10) << shift);
			}
			else
			{
				result = value + ((code - 48) << shift);
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			169,
			223,
			101,
			104,
			102,
			110,
			108
		})]
		private static int LnxmulSetDigit1(byte[] digits, int pos, int value)
		{
			// Splits a partial product into two base-100 digits written just before pos, each with
			// the +1 positive offset, and returns the overflow above 9999. Example: 12345 writes
			// 24 at pos-2 and 46 at pos-1, and returns 1.
			int hundreds = value / 100;
			int carry = value / 10000;
			pos += -2;
			digits[pos + 1] = (byte)(value - hundreds * 100 + 1);
			digits[pos] = (byte)(hundreds - carry * 100 + 1);
			return carry;
		}

		[LineNumberTable(new byte[]
		{
			169,
			232,
			101,
			102,
			103,
			238,
			59
		})]
		private static void LnxmulSetDigit2(byte[] digits, int pos, int value)
		{
			// Like LnxmulSetDigit1 but without a carry, so value must stay below 10000 for the
			// high byte to remain a valid digit; for example, 4567 writes 46 then 68.
			int hundreds = value / 100;
			pos += -2;
			digits[pos] = (byte)(hundreds + 1);
			digits[pos + 1] = (byte)(value - hundreds * 100 + 1);
		}

		[LineNumberTable(2636)]
		private static int LnxmulSetSum(int[] x, int[] y, int xStart, int yStart, int offset, int sum)
		{
			// Adds one cross product to a running column sum. As offset grows, the x index walks
			// down while the y index walks up, so repeated calls cover every digit pair for one
			// column of a multiplication.
			return sum + x[xStart - offset] * y[yStart + offset];
		}

		[LineNumberTable(new byte[]
		{
			208,
			34,
			54,
			135,
			12,
			200,
			233,
			57
		})]
		private static void _negateNumber(byte[] digits)
		{
			// Works in place. Each digit byte is swapped for its opposite-sign encoding, but index
			// 0 is skipped because the exponent byte is handled separately.
			for (int i = digits.Length - 1; i > 0; i += -1)
			{
				digits[i] = LnxqNegate[digits[i]];
			}
			// XOR with 255 turns a byte b into 255-b, which is how the exponent byte of a negative
			// value mirrors that of a positive one.
			digits[0] ^= 255;
		}

		[LineNumberTable(new byte[]
		{
			208,
			34,
			68,
			199,
			131,
			7,
			226,
			71,
			101,
			137,
			105,
			229,
			60,
			226,
			72,
			167,
			106
		}), MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] _setLength(byte[] number, int length)
		{
			// Returns a new array holding the first `length` bytes. A negative value of at most 20
			// bytes that doesn't already end in 102 gets that byte appended, so its result is one
			// byte longer. Positive values, and negatives longer than 20 bytes, are copied at
			// exactly `length`.
			int pos = NUMBER._isPositive(number) ? 1 : 0;
            byte[] sa;
            if (pos != 0)
			{
				sa = new byte[length];
			}
            else if (length <= 20 && (SByte)number[length - 1] != 102)
			{
				// The extra slot at index `length` holds the appended trailing byte.
				sa = new byte[length + 1];
				sa[length] = 102;
			}
			else
			{
				sa = new byte[length];
			}
			Array.Copy(number, 0, sa, 0, length);
			return sa;
		}

		[LineNumberTable(4300)]
		private static byte digitPtr(int row, int col, bool negative)
		{
            // Returns the entry at [row][col] from the table that matches the sign.
            return (!negative) ? LnxqDigit_P[row][col] : LnxqDigit_N[row][col];
		}

		[Throws(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			35,
			200,
			168,
			107,
			194,
			136,
			205,
			99,
			137,
			164,
			234,
			69,
			134
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxabs(byte[] number)
		{
			// Positive input is returned as a copy, so callers never share the caller's array.
			byte[] result = new byte[number.Length];
            if (NUMBER._isPositive(number))
			{
				Array.Copy(number, 0, result, 0, number.Length);
				return result;
			}
            // Negative infinity has no digits to negate, so it maps straight to the shared
            // positive-infinity bytes.
            if (NUMBER._isNegInf(number))
			{
				return NUMBER.posInf().shareBytes();
			}
			int length = number.Length;
            // The negative trailing byte is dropped so that it is neither negated nor counted in
            // the result length.
            if ((SByte)number[length - 1] == 102)
			{
				length += -1;
			}
			Array.Copy(number, 0, result, 0, length);
            _negateNumber(result);
			// After negation the value is positive, so _setLength only trims to `length` and adds
			// no trailing byte.
			return _setLength(result, length);
		}

		[Throws(new string[]
		{
			"java.sql.SQLException"
		}), LineNumberTable(new byte[]
		{
			88,
			99,
			98,
			99,
			130,
			105,
			227,
			71,
			99,
			227,
			75,
			98,
			98,
			226,
			81,
			198,
			104,
			220,
			132,
			105,
			164,
			197,
			104,
			156,
			132,
			105,
			132,
			197,
			105,
			171,
			132,
			100,
			136,
			168,
			105,
			171,
			132,
			100,
			136,
			232,
			69,
			173,
			104,
			107,
			99,
			131,
			172,
			173,
			104,
			107,
			99,
			131,
			204,
			231,
			89,
			230,
			69,
			164,
			164,
			103,
			99,
			227,
			59,
			229,
			74,
			103,
			100,
			227,
			44,
			229,
			99,
			164,
			199,
			101,
			101,
			112,
			162,
			102,
			230,
			60,
			102,
			237,
			71,
			166,
			109,
			34,
			131,
			98,
			41,
			1,
			226,
			61,
			226,
			75,
			231,
			69,
			164,
			200,
			173,
			164,
			103,
			99,
			227,
			59,
			226,
			74,
			103,
			100,
			227,
			91,
			232,
			69,
			164,
			236,
			71,
			100,
			100,
			170,
			102,
			99,
			103,
			102,
			102,
			163,
			100,
			240,
			43,
			229,
			87,
			233,
			71,
			100,
			103,
			167,
			102,
			99,
			102,
			102,
			102,
			163,
			103,
			236,
			43,
			229,
			94,
			100,
			104,
			164,
			102,
			99,
			102,
			163,
			103,
			236,
			159,
			183,
			229,
			160,
			81,
			164,
			101,
			236,
			71,
			100,
			100,
			170,
			102,
			99,
			102,
			103,
			102,
			163,
			100,
			240,
			43,
			229,
			87,
			233,
			71,
			100,
			103,
			167,
			102,
			99,
			102,
			102,
			102,
			163,
			103,
			236,
			43,
			226,
			94,
			100,
			104,
			164,
			102,
			99,
			102,
			163,
			103,
			236,
			69,
			134,
			166,
			99,
			99,
			100,
			227,
			58,
			226,
			74,
			227,
			69,
			105,
			228,
			75,
			167,
			167,
			101,
			41,
			162,
			105,
			102,
			166,
			167,
			130,
			101,
			45,
			162,
			109,
			102,
			230,
			57,
			230,
			61,
			226,
			82,
			101,
			41,
			162,
			105,
			102,
			230,
			57,
			230,
			83,
			200,
			167,
			99,
			238,
			69,
			108,
			39,
			163,
			108,
			102,
			102,
			134,
			166,
			241,
			40,
			226,
			93,
			112,
			34,
			194,
			167,
			130,
			104,
			230,
			61,
			230,
			79,
			167,
			167,
			167,
			106,
			40,
			131,
			106,
			40,
			227,
			69,
			133,
			110,
			108,
			39,
			226,
			61,
			226,
			72,
			110,
			108,
			39,
			162,
			102,
			134,
			205,
			130,
			101,
			41,
			162,
			105,
			102,
			230,
			57,
			230,
			80,
			196,
			137,
			100,
			136,
			200,
			102,
			111,
			102,
			230,
			69,
			233,
			69,
			102,
			102,
			134,
			169,
			105,
			232,
			72,
			169,
			103,
			164,
			109,
			180,
			171,
			100,
			170,
			130,
			102,
			230,
			61,
			233,
			70,
			134,
			137,
			100,
			136,
			136,
			102,
			102,
			163,
			252,
			70,
			130,
			102,
			230,
			61,
			233,
			73,
			133,
			105,
			110,
			237,
			69,
			134,
			196,
			134,
			103,
			198,
			124
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxadd(byte[] left, byte[] right)
		{
			// Adds two encoded numbers by lining up their base-100 digits under the larger
			// exponent. Positions covered by only one operand form a head and a tail, and
			// positions covered by both form an overlap. The digits are built right to left in sa,
			// then normalized, rounded to 20 digits, and re-encoded.
			int len1 = left.Length;
			int start1 = 0;
			int len2 = right.Length;
			int start2 = 0;
			// Two 20-digit operands can sit up to 20 positions apart, so the result needs at most
			// 40 digits plus index 0; index 0 can also receive a carry digit before the final
			// shift.
			byte[] sa = new byte[41];
			int signPos = 0;
			int idx1 = 0;
			int idx2 = 0;
			int first = signPos + 1;
            int pos = NUMBER._isPositive(left) ? 1 : 0;
            // For a positive operand the exponent is the unsigned byte itself. For a negative one
            // it is 255 minus that byte. Either way, exp measures magnitude, so both operands can
            // be compared directly.
            int exp1 = ((SByte)left[0] >= 0) ? (255 - (SByte)left[0]) : (256 + (SByte)left[0]);
            // The trailing byte on a negative number is not a digit, so it is excluded from the
            // digit count.
            if (pos == 0 && (SByte)left[len1 - 1] == 102)
            {
                --len1;
            }
            int digits1 = len1 - 1;
            int pos2 = NUMBER._isPositive(right) ? 1 : 0;
            int exp2 = ((SByte)right[0] >= 0) ? (255 - (SByte)right[0]) : (256 + (SByte)right[0]);
            if (pos2 == 0 && (SByte)right[len2 - 1] == 102)
            {
                --len2;
            }
            int digits2 = len2 - 1;
            // An exponent of 255 with no digits, or with 101 as the first digit, is treated as
            // infinity and returned with the operand's sign.
            if (exp1 == 255 && (digits1 == 0 || (SByte)left[1] == 101))
            {
                if (pos != 0)
                {
                    return NUMBER._makePosInf();
                }
                return NUMBER._makeNegInf();
            }
            if (exp2 == 255 && (digits2 == 0 || (SByte)right[1] == 101))
            {
                if (pos2 != 0)
                {
                    return NUMBER._makePosInf();
                }
                return NUMBER._makeNegInf();
            }
            // Exponent 128 with no digits is zero, so the other operand is returned as a trimmed
            // copy.
            if (exp1 == 128 && digits1 == 0)
            {
                sa = new byte[len2];
                Array.Copy(right, 0, sa, 0, len2);
                return _setLength(sa, len2);
            }
            if (exp2 == 128 && digits2 == 0)
            {
                sa = new byte[len1];
                Array.Copy(left, 0, sa, 0, len1);
                return _setLength(sa, len1);
            }
            int expDiff = exp1 - exp2;
            byte[][] components_P;
            int zeroDigit;
            int step;
            int resPos;
            // When the signs match, the magnitudes add, and the result keeps that sign; zeroDigit
            // is the encoding of 0 and step moves a digit by +1 in magnitude.
            if (pos == pos2)
            {
                resPos = pos;
                if (resPos != 0)
                {
                    components_P = LnxqAdd_PPP;
                    zeroDigit = 1;
                    step = 1;
                }
                else
                {
                    components_P = LnxqAdd_NNN;
                    zeroDigit = 101;
                    step = -1;
                }
            }
            else
            {
                // When the signs differ, the magnitudes subtract, so the larger magnitude must be
                // found first: by exponent, then by digits, then by length.
                int cmp = expDiff;
                if (cmp == 0)
                {
                    int p1 = start1 + 1;
                    int p2 = start2 + 1;
                    int end = start1 + ((digits1 < digits2) ? digits1 : digits2);
                    // A positive digit d+1 and a negative digit 101-d sum to 102, so this loop
                    // skips digits of equal magnitude.
                    while (p1 <= end && (SByte)left[p1] + (SByte)right[p2] == 102)
                    {
                        ++p1;
                        ++p2;
                    }
                    if (p1 <= end)
                    {
                        // Both branches reduce to |left digit| - |right digit|. Example: a
                        // positive 7 (byte 8) against a negative 5 (byte 96) gives 8+96-102 = 2.
                        cmp = ((pos != 0) ? ((SByte)left[p1] + (SByte)right[p2] - 102) : (102 - ((SByte)left[p1] + (SByte)right[p2])));
                    }
                    else
                    {
                        cmp = digits1 - digits2;
                    }
                }
                if (cmp == 0)
                {
                    return NUMBER._makeZero();
                }
                // The result takes the sign of the larger magnitude. A zero cmp, handled just
                // above, means the two magnitudes are equal and the sum is exactly zero.
                resPos = ((cmp > 0) ? pos : pos2);
                if (resPos != 0)
                {
                    components_P = LnxqAdd_PNP;
                    zeroDigit = 1;
                    step = -1;
                }
                else
                {
                    components_P = LnxqAdd_PNN;
                    zeroDigit = 101;
                    step = 1;
                }
            }
            int exp;
            int headLen;
            int overlapLen;
            int tailLen;
            int headIdx;
            int headSrc;
            int tailIdx;
            int tailSrc;
            int digits;
            int carry;
            // Three layouts are possible: the smaller operand lies inside the larger's digit span,
            // the two partly overlap, or there is a gap of zeros between them, in which case
            // overlapLen holds the negated gap size.
            if (expDiff >= 0)
            {
                exp = exp1;
                // Example: expDiff 1 with digits1 2 and digits2 1 gives a head of 1 digit from
                // left, an overlap of 1, and no tail, so the result has 2 digits.
                if (expDiff + digits2 <= digits1)
                {
                    headLen = expDiff;
                    overlapLen = digits2;
                    tailLen = digits1 - (expDiff + digits2);
                    headIdx = start1 + headLen;
                    headSrc = 1;
                    idx1 = headIdx + overlapLen;
                    idx2 = start2 + digits2;
                    tailIdx = start1 + digits1;
                    tailSrc = 1;
                    digits = digits1;
                    // A borrow starts only when the tail belongs to the operand whose sign differs
                    // from the result's, since its digits are then subtracted from implied zeros.
                    carry = ((tailLen == 0 || pos == resPos) ? 0 : 1);
                }
                else if (expDiff < digits1)
                {
                    headLen = expDiff;
                    overlapLen = digits1 - expDiff;
                    tailLen = digits2 - overlapLen;
                    headIdx = start1 + headLen;
                    headSrc = 1;
                    idx1 = start1 + digits1;
                    idx2 = start2 + overlapLen;
                    tailIdx = start2 + digits2;
                    tailSrc = 2;
                    digits = expDiff + digits2;
                    carry = ((pos2 == resPos) ? 0 : 1);
                }
                else
                {
                    headLen = digits1;
                    overlapLen = -(expDiff - digits1);
                    tailLen = digits2;
                    headIdx = start1 + digits1;
                    headSrc = 1;
                    tailIdx = start2 + digits2;
                    tailSrc = 2;
                    digits = expDiff + digits2;
                    carry = ((pos2 == resPos) ? 0 : 1);
                }
            }
            else
            {
                exp = exp2;
                expDiff = -expDiff;
                if (expDiff + digits1 <= digits2)
                {
                    headLen = expDiff;
                    overlapLen = digits1;
                    tailLen = digits2 - (expDiff + digits1);
                    headIdx = start2 + headLen;
                    headSrc = 2;
                    idx1 = start1 + digits1;
                    idx2 = headIdx + overlapLen;
                    tailIdx = start2 + digits2;
                    tailSrc = 2;
                    digits = digits2;
                    carry = ((tailLen == 0 || pos2 == resPos) ? 0 : 1);
                }
                else if (expDiff < digits2)
                {
                    headLen = expDiff;
                    overlapLen = digits2 - expDiff;
                    tailLen = digits1 - overlapLen;
                    headIdx = start2 + headLen;
                    headSrc = 2;
                    idx1 = start1 + overlapLen;
                    idx2 = start2 + digits2;
                    tailIdx = start1 + digits1;
                    tailSrc = 1;
                    digits = expDiff + digits1;
                    carry = ((pos == resPos) ? 0 : 1);
                }
                else
                {
                    headLen = digits2;
                    overlapLen = -(expDiff - digits2);
                    tailLen = digits1;
                    headIdx = start2 + digits2;
                    headSrc = 2;
                    tailIdx = start1 + digits1;
                    tailSrc = 1;
                    digits = expDiff + digits1;
                    carry = ((pos == resPos) ? 0 : 1);
                }
            }
            // Beyond 20 result digits: if the smaller operand starts more than 20 positions below
            // the larger, it is dropped entirely and only the head is kept; otherwise every digit
            // is built and rounded later.
            if (digits > 20)
            {
                if (expDiff > 20)
                {
                    overlapLen = 0;
                    tailLen = 0;
                    digits = headLen;
                    carry = 0;
                }
                else
                {
                    first = 1;
                }
            }
            int last = first + (digits - 1);
            int dst = last;
            int stop;
            // The tail is copied from the less significant end. When borrowing, only the lowest
            // byte is copied as is, and the others are shifted by step. Example for a positive
            // result: zeros minus digits (a,b) give 100-b, which is b's negative byte 101-b, and
            // then 99-a, which is (101-a)+step with step -1.
            if (tailLen != 0)
            {
                stop = dst - tailLen;
                if (tailSrc == 1)
                {
                    sa[dst] = left[tailIdx];
                }
                else
                {
                    sa[dst] = right[tailIdx];
                }
                --tailIdx;
                --dst;
                if (carry != 0)
                {
                    while (dst > stop)
                    {
                        if (tailSrc == 1)
                        {
                            sa[dst] = (byte)((SByte)left[tailIdx] + step);
                        }
                        else
                        {
                            sa[dst] = (byte)((SByte)right[tailIdx] + step);
                        }
                        --tailIdx;
                        --dst;
                    }
                }
                else
                {
                    while (dst > stop)
                    {
                        if (tailSrc == 1)
                        {
                            sa[dst] = left[tailIdx];
                        }
                        else
                        {
                            sa[dst] = right[tailIdx];
                        }
                        --tailIdx;
                        --dst;
                    }
                }
            }
            // Each overlap position indexes the sign case's table with the two digit bytes plus
            // the previous row's [1] value. That row's [0] is the result digit, and the low bit of
            // the final [1] is the carry passed on to the head.
            if (overlapLen > 0)
            {
                stop = dst - overlapLen;
                int tableBase = 0;
                int entry = (carry == 0) ? tableBase : tableBase + 1;
                do
                {
                    entry = tableBase + (SByte)left[idx1] + (SByte)right[idx2] + (SByte)components_P[entry][1];
                    sa[dst] = components_P[entry][0];
                    --idx1;
                    --idx2;
                    --dst;
                }
                while (dst > stop);
                carry = (((SByte)components_P[entry][1] & 1) == 0) ? 0 : 1;
            }
            else
            {
                // A gap with a pending borrow fills with 99 in the result's encoding (100 if
                // positive, 2 if negative); without one it fills with zero digits, and the borrow
                // carries on into the head.
                int fill = (carry == 0) ? zeroDigit : ((step != 1) ? 100 : 2);
                stop = dst + overlapLen;
                while (dst > stop)
                {
                    sa[dst] = (byte)fill;
                    --dst;
                }
            }
            if (headLen != 0)
            {
                stop = dst - headLen;
                if (carry != 0)
                {
                    // carryDigit is the head digit that cannot absorb the carry or borrow, and
                    // wrapDigit is what it turns into: 99 wraps to 0 when adding, and 0 wraps to
                    // 99 when borrowing, each in the result's encoding. The first digit that can
                    // absorb the carry ends the loop, and the rest of the head is copied
                    // unchanged.
                    int carryDigit = ((step != 1) ? 1 : 100) + ((resPos != 0) ? 0 : 1);
                    int wrapDigit = ((step != 1) ? 100 : 1) + ((resPos != 0) ? 0 : 1);
                    do
                    {
                        if (headSrc == 1)
                        {
                            carry = (((SByte)left[headIdx] == carryDigit) ? 1 : 0);
                            sa[dst] = (byte)((carry == 0) ? ((SByte)left[headIdx] + step) : wrapDigit);
                        }
                        else
                        {
                            carry = (((SByte)right[headIdx] == carryDigit) ? 1 : 0);
                            sa[dst] = (byte)((carry == 0) ? ((SByte)right[headIdx] + step) : wrapDigit);
                        }
                        --headIdx;
                        --dst;
                    }
                    while (carry != 0 && dst > stop);
                }
                while (dst > stop)
                {
                    if (headSrc == 1)
                    {
                        sa[dst] = left[headIdx];
                    }
                    else
                    {
                        sa[dst] = right[headIdx];
                    }
                    --headIdx;
                    --dst;
                }
            }
            // A carry out of the top digit adds a leading digit 1 and raises the exponent; at
            // exponent 255 there is no room left, so the result becomes an infinity.
            if (carry != 0)
            {
                if (exp == 255)
                {
                    if (resPos != 0)
                    {
                        return NUMBER._makePosInf();
                    }
                    return NUMBER._makeNegInf();
                }
                --first;
                sa[first] = (byte)((resPos == 0) ? 100 : 2);
                ++exp;
                ++digits;
            }
            // Cancellation can leave leading zero digits, and each one removed lowers the
            // exponent. Falling below 128 means the value is too small to encode, so zero is
            // returned.
            if ((SByte)sa[first] == zeroDigit)
            {
                do
                {
                    ++first;
                    --exp;
                    --digits;
                }
                while ((SByte)sa[first] == zeroDigit);
                if (exp < 128)
                {
                    return NUMBER._makeZero();
                }
            }
            if (digits > 20)
            {
                last = first + 19;
                digits = 20;
                // The first digit past the 20th is converted to its positive encoding; a byte
                // above 50 means a value of 50 or more, so the result rounds up in magnitude.
                SByte SA = (SByte)((resPos == 0) ? LnxqNegate[(SByte)sa[last + 1]] : sa[last + 1]);
                if (SA > 50)
                {
                    int nineDigit = (resPos == 0) ? 2 : 100;
                    if (carry == 0)
                    {
                        // Seeds the slot before the top digit with a zero, so that a run of all-99
                        // digits can round up into it. With a carry, first is already 0 and that
                        // slot holds the carry digit instead.
                        sa[first - 1] = (byte)zeroDigit;
                    }
                    // Trailing 99s become zeros when rounded and are simply dropped. Example:
                    // ...7,99,99 followed by 60 becomes ...8, two digits shorter.
                    while ((SByte)sa[last] == nineDigit)
                    {
                        --last;
                        --digits;
                    }
                    // Every kept digit was 99, so the seeded slot becomes a new leading digit 1
                    // with exponent plus 1, unless the exponent is already 255.
                    if (last < first)
                    {
                        if (exp == 255)
                        {
                            if (resPos != 0)
                            {
                                return NUMBER._makePosInf();
                            }
                            return NUMBER._makeNegInf();
                        }
                        --first;
                        ++exp;
                        digits = 1;
                    }
                    sa[last] = (byte)((SByte)sa[last] + ((resPos == 0) ? -1 : 1));
                }
            }
            // Trailing zero digits are dropped so that the value is stored in its shortest form.
            while ((SByte)sa[last] == zeroDigit)
            {
                --last;
                --digits;
            }
            // The digits are moved to start at index 1 so that index 0 is free for the exponent
            // byte.
            if (first != 1)
            {
                byte[] shifted = new byte[41];
                Array.Copy(sa, first, shifted, 1, digits);
                Array.Copy(shifted, 1, sa, 1, digits);
            }
            int hl2 = digits + 1;
            // hl2 counts the exponent byte plus the digits, and a negative result of at most 20
            // bytes gets its trailing 102.
            if (resPos == 0 && hl2 <= 20)
            {
                sa[hl2] = 102;
                hl2 += 1;
            }
            // The inverse of the decoding at the top: a positive result stores exp as is, and a
            // negative one stores 255-exp.
            sa[signPos] = (byte)((resPos == 0) ? (255 - exp) : (exp - 256));
            return _setLength(sa, hl2);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(883), Throws(new string[]
		{
            "java.sql.SQLException"
		})]
		public byte[] lnxatan(byte[] number)
		{
            // Delegates to lnxqtri with the arctangent selector.
            return lnxqtri(number, LNXQATAN);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(8826)]
		private int lnxcmp(byte[] left, byte[] right)
		{
			// Ordering is decided entirely by Datum.compareBytes on the two encoded arrays.
			return Datum.compareBytes(left, right);
		}
	}
}
