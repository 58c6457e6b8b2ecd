/*
 * Rounds, multiplies, negates, takes remainders, builds a number from a long and computes a
 * natural logarithm on numbers held as byte arrays. Byte 0 holds the sign in its top bit plus the
 * base-100 exponent, and each later byte holds one base-100 digit. Negative numbers use a
 * complemented encoding and may end in a 102 terminator byte. lnxfpr, lnxmul and lnxneg first
 * answer zero and infinity inputs with fresh values from NUMBER and drop that terminator before
 * working on the digits. lnxln and lnxmod are built only from other arithmetic methods, so they
 * inherit those methods' rounding and special cases.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace oracle.sql
{
	internal sealed partial class LnxLibThin : Object, LnxLib
	{
		/// <summary>
		/// Rounds number to precision significant decimal digits. precision is turned into a count
		/// of decimal positions from the first digit byte: that byte counts as two when its value
		/// has two decimals, else one. index is the last kept byte, and odd means that byte is kept
		/// whole and rounded from the next one. Example: positive digit values 12 34 56 with
		/// precision 3 give 4, so index 2 is even and digit 34 itself is rounded by LnxqRound_P.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxfpr(byte[] number, int precision)
		{
			int length = number.Length;
			if (NUMBER._isZero(number))
			{
				return NUMBER._makeZero();
			}
			if (NUMBER._isNegInf(number))
			{
				return NUMBER._makeNegInf();
			}
			if (NUMBER._isPosInf(number))
			{
				return NUMBER._makePosInf();
			}
			// A negative precision keeps no digits, so the result is zero.
			if (precision < 0)
			{
				return NUMBER._makeZero();
			}
			bool positive = NUMBER._isPositive(number);
			int index;
			bool odd;
			int zeroDigit;
			int topDigit;
			int step;
			if (positive)
			{
				precision += number[1] >= 11 ? 1 : 2;
				index = precision >> 1;
				odd = (precision & 1) == 1;
				zeroDigit = 1;
				topDigit = LNXBASE;
				step = 1;
			}
			else
			{
				precision += number[1] <= 91 ? 1 : 2;
				index = precision >> 1;
				odd = (precision & 1) == 1;
				zeroDigit = 101;
				topDigit = 2;
				step = -1;
				// Drops the negative terminator so length counts only the exponent and digit
				// bytes.
				length -= number[length - 1] == 102 ? 1 : 0;
			}
			byte[] result = new byte[length];
			ByteCodeHelper.arraycopy_primitive_1(number, 0, result, 0, length);
			// When the cut falls at or past the last digit byte, there is nothing to round and
			// only the length is adjusted.
			if (index > length - 1 || (index == length - 1 && (odd || LnxqFirstDigit[number[index]] == 1)))
			{
				return _setLength(number, length);
			}
			// Precision 0 on a two-decimal leading digit: below half (digit value under 50) gives
			// zero, otherwise the number rounds up to the next power of 100.
			if (index == 0)
			{
				if (!odd)
				{
					return NUMBER._makeZero();
				}
				if (positive ? number[1] < 51 : number[1] > 51)
				{
					return NUMBER._makeZero();
				}
			}
			else if (index == 1 && !odd)
			{
				// Precision 0 on a one-decimal leading digit rounds that digit to its tens, so a
				// value under 5 gives zero.
				if (positive ? number[1] < 6 : number[1] > 96)
				{
					return NUMBER._makeZero();
				}
			}
			if (index == 0)
			{
				// A carry out of the top digit yields 1 × 100^(e+1): the exponent byte moves one
				// step and the single digit byte is one step from the zero digit.
				if (NUMBER._isInf(number))
				{
					return positive ? NUMBER._makePosInf() : NUMBER._makeNegInf();
				}
				result[0] = (byte)(number[0] + step);
				result[1] = (byte)(zeroDigit + step);
				return _setLength(result, 2);
			}
			int cursor = index;
			if (odd)
			{
				// Half-up on the next byte: positive rounds up at digit value 50 or more, and
				// negatives mirror this in their complemented encoding.
				bool roundUp = positive ? number[cursor + 1] > 50 : number[cursor + 1] < 52;
				result[index] = roundUp ? (byte)(number[cursor] + step) : number[cursor];
			}
			else
			{
				// The kept byte is itself rounded to its tens through the sign's table.
				result[index] = positive ? LnxqRound_P[number[cursor]] : LnxqRound_N[number[cursor]];
			}
			cursor--;
			int newLength;
			// The rounded byte overflowed past the top digit, so the carry walks back over top
			// digits, which become trailing zeros and are cut. Example: positive digits 9 99 95
			// kept to two bytes become 10, with length 2.
			if (result[index] == topDigit + step)
			{
				while (cursor > 0 && number[cursor] == topDigit)
				{
					cursor--;
				}
				// Every digit was the top digit, so the carry creates a new leading power of 100.
				if (cursor == 0)
				{
					if (NUMBER._isInf(number))
					{
						return positive ? NUMBER._makePosInf() : NUMBER._makeNegInf();
					}
					result[0] = (byte)(number[0] + step);
					result[1] = (byte)(zeroDigit + step);
					return _setLength(result, 2);
				}
				result[cursor] = (byte)(number[cursor] + step);
				newLength = cursor + 1;
			}
			else if (result[index] == zeroDigit)
			{
				// The rounded byte became zero, so trailing zero digits are trimmed back to the
				// last nonzero byte.
				while (number[cursor] == zeroDigit)
				{
					cursor--;
				}
				newLength = cursor + 1;
			}
			else
			{
				newLength = index + 1;
			}
			return _setLength(result, newLength);
		}

		/// <summary>
		/// Natural log. A double estimate L of ln(mantissa) is corrected by the series for ln(1+d)
		/// with d = mantissa/exp(L) − 1, then 2e·ln10 is added for the base-100 exponent e. Zero
		/// and negative inputs give negative infinity.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxln(byte[] number)
		{
			if (lnxsgn(number) <= 0)
			{
				return NUMBER._makeNegInf();
			}
			if (NUMBER._isPosInf(number))
			{
				return NUMBER._makePosInf();
			}
			byte[] mantissa = new byte[number.Length];
			ByteCodeHelper.arraycopy_primitive_1(number, 0, mantissa, 0, number.Length);
			// Splits off the exponent. Byte −63 is 193, so the copy is the same digits with
			// exponent 0, a value in [1, 100).
			int exponent = mantissa[0] - 193;
			mantissa[0] = unchecked((byte)(-63));
			double approximation = lnxnur(mantissa);
			double logApproximation = Math.log(approximation);
			byte[] logGuess = NUMBER.toBytes(logApproximation);
			byte[] term = lnxexp(logGuess);
			byte[] delta = lnxdiv(mantissa, term);
			delta = lnxsub(delta, lnxqone);
			byte[] series = new byte[delta.Length];
			ByteCodeHelper.arraycopy_primitive_1(delta, 0, series, 0, delta.Length);
			byte[] power = lnxmul(delta, delta);
			int divisor = 1;
			// Adds −d²/2 + d³/3, −d⁴/4 + d⁵/5, … two terms per pass, until the power's exponent
			// byte drops to 172 or below.
			while (power[0] > 172)
			{
				divisor++;
				term = lnxqIDiv(power, divisor);
				series = lnxsub(series, term);
				power = lnxmul(delta, power);
				divisor++;
				term = lnxqIDiv(power, divisor);
				series = lnxadd(series, term);
				power = lnxmul(delta, power);
			}
			// One base-100 exponent step is two decimal powers, so ln(100^e) = 2e·ln10.
			exponent *= 2;
			byte[] ln10 = NUMBER.ln10().shareBytes();
			delta = lnxmin(exponent);
			term = lnxmul(delta, ln10);
			term = lnxadd(term, logGuess);
			return lnxadd(term, series);
		}

		/// <summary>
		/// Converts a long to the number format. Example: 12345 splits low-first into 45, 23, 1;
		/// exponent 2; digits 1 23 45. Digit count minus one becomes the exponent, and trailing
		/// zero digits are dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxmin(long @base)
		{
			byte[] reversed = new byte[LNXDIGS];
			byte[] digits = new byte[LNXDIGS];
			int count = 0;
			if (@base == 0L)
			{
				return NUMBER._makeZero();
			}
			bool positive = @base >= 0L;
			int index = 0;
			while (@base != 0L)
			{
				// C# % keeps the sign of the dividend, so abs makes each remainder a 0–99 digit
				// for negative inputs too.
				reversed[index] = (byte)Math.abs(@base % 100L);
				@base /= 100L;
				index++;
			}
			index--;
			int exponent = index;
			int source = exponent;
			while (count <= exponent)
			{
				digits[count] = reversed[source];
				count++;
				source--;
			}
			// Trims trailing zero digits from the end, never the leading one. Example: 1200 gives
			// digits 12 0 and keeps only 12.
			while (index > 0)
			{
				if (digits[index--] != 0)
				{
					break;
				}
				count--;
			}
			byte[] mantissa = new byte[count + 1];
			mantissa[0] = (byte)exponent;
			ByteCodeHelper.arraycopy_primitive_1(digits, 0, mantissa, 1, count);
			return NUMBER._toLnxFmt(mantissa, positive);
		}

		/// <summary>
		/// Truncated remainder: dividend − divisor·trunc(dividend/divisor), so the sign follows the
		/// dividend. Example: 7 mod −3: trunc(−2.33) = −2, 7 − 6 = 1.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxmod(byte[] dividend, byte[] divisor)
		{
			byte[] quotient = lnxdiv(dividend, divisor);
			byte[] truncated = lnxtru(quotient, 0);
			quotient = lnxmul(divisor, truncated);
			return lnxsub(dividend, quotient);
		}

		/// <summary>
		/// Schoolbook product on groups of two base-100 digits, rounded to 20 digits.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxmul(byte[] left, byte[] right)
		{
			byte[] x = left;
			int xLength = x.Length;
			byte[] y = right;
			int yLength = y.Length;
			int[] xGroups = new int[10];
			int[] yGroups = new int[10];
			byte[] digits = new byte[41];
			int sum = 0;
			// The top bit of the exponent byte set means positive; negatives are complemented back
			// to that form.
			bool xPositive = ((sbyte)x[0] >> 7) != 0;
			int xExponent = (sbyte)x[0];
			if (!xPositive)
			{
				xExponent = ~xExponent;
				if (x[xLength - 1] == 102)
				{
					xLength--;
				}
			}
			bool yPositive = ((sbyte)y[0] >> 7) != 0;
			int yExponent = (sbyte)y[0];
			if (!yPositive)
			{
				yExponent = ~yExponent;
				if (y[yLength - 1] == 102)
				{
					yLength--;
				}
			}
			if (-xExponent == LNXSGNBT && xLength == 1)
			{
				return NUMBER._makeZero();
			}
			if (-yExponent == LNXSGNBT && yLength == 1)
			{
				return NUMBER._makeZero();
			}
			if ((xExponent & MINUB1MAXVAL) == MINUB1MAXVAL && (xLength == 1 || x[1] == 101))
			{
				return (xPositive == yPositive) ? NUMBER._makePosInf() : NUMBER._makeNegInf();
			}
			if ((yExponent & MINUB1MAXVAL) == MINUB1MAXVAL && (yLength == 1 || y[1] == 101))
			{
				return (xPositive == yPositive) ? NUMBER._makePosInf() : NUMBER._makeNegInf();
			}
			// Swapping makes x the shorter operand, so the loops below take its group count as the
			// inner bound.
			if (xLength > yLength)
			{
				byte[] tempArray = x;
				x = y;
				y = tempArray;
				int tempLength = xLength;
				xLength = yLength;
				yLength = tempLength;
				bool tempSign = xPositive;
				xPositive = yPositive;
				yPositive = tempSign;
			}
			// Digits are paired from the end into xGroups[0..xTop]. An odd digit count leaves a
			// last group padded with a zero digit, and negatives undo the complemented digit
			// encoding.
			int xTop = xLength / 2 - 1;
			int xIndex = xTop;
			int xPos = xLength - 2;
			if (xPositive)
			{
				if ((xLength & 1) == 0)
				{
					xGroups[xIndex] = x[xPos + 1] * LNXBASE - LNXBASE;
					xPos--;
					xIndex--;
				}
				while (xPos > 0)
				{
					xGroups[xIndex] = x[xPos] * LNXBASE + x[xPos + 1] - 101;
					xPos -= 2;
					xIndex--;
				}
			}
			else
			{
				if ((xLength & 1) == 0)
				{
					xGroups[xIndex] = 10100 - x[xPos + 1] * LNXBASE;
					xPos--;
					xIndex--;
				}
				while (xPos > 0)
				{
					xGroups[xIndex] = 10201 - (x[xPos] * LNXBASE + x[xPos + 1]);
					xPos -= 2;
					xIndex--;
				}
			}
			int yTop = yLength / 2 - 1;
			int yIndex = yTop;
			int yPos = yLength - 2;
			if (yPositive)
			{
				if ((yLength & 1) == 0)
				{
					yGroups[yIndex] = y[yPos + 1] * LNXBASE - LNXBASE;
					yPos--;
					yIndex--;
				}
				while (yPos > 0)
				{
					yGroups[yIndex] = y[yPos] * LNXBASE + y[yPos + 1] - 101;
					yPos -= 2;
					yIndex--;
				}
			}
			else
			{
				if ((yLength & 1) == 0)
				{
					yGroups[yIndex] = 10100 - y[yPos + 1] * LNXBASE;
					yPos--;
					yIndex--;
				}
				while (yPos > 0)
				{
					yGroups[yIndex] = 10201 - (y[yPos] * LNXBASE + y[yPos + 1]);
					yPos -= 2;
					yIndex--;
				}
			}
			int exponent;
			int length;
			// A small product of the leading groups means one fewer leading base-100 digit, so the
			// exponent and length are one lower.
			if (xGroups[0] * yGroups[0] < 1000000)
			{
				exponent = (xExponent & MINUB1MAXVAL) + (yExponent & MINUB1MAXVAL) - 193;
				length = (xLength & 0xFE) + (yLength & 0xFE);
			}
			else
			{
				exponent = (xExponent & MINUB1MAXVAL) + (yExponent & MINUB1MAXVAL) - 192;
				length = (xLength & 0xFE) + (yLength & 0xFE) + 1;
			}
			int start = 1;
			int pos = length;
			// A single-group x needs only one product per column.
			if (xLength <= 3)
			{
				sum = xGroups[0] * yGroups[yTop];
				sum = LnxmulSetDigit1(digits, pos, sum);
				pos -= 2;
				for (yIndex = yTop - 1; yIndex >= 0; yIndex--)
				{
					sum += xGroups[0] * yGroups[yIndex];
					sum = LnxmulSetDigit1(digits, pos, sum);
					pos -= 2;
				}
				LnxmulSetDigit2(digits, pos, sum);
				pos -= 2;
			}
			else
			{
				// Columns run from least significant up: first those with partial overlap, then
				// full overlap, then the upper columns down to group 0. Each column sum goes
				// through LnxmulSetDigit1, and pos moves down one group.
				sum += xGroups[xTop] * yGroups[yTop];
				sum = LnxmulSetDigit1(digits, pos, sum);
				pos -= 2;
				for (yIndex = yTop - 1; yIndex > yTop - (xLength / 2 - 1); yIndex--)
				{
					int terms = yTop - yIndex + 1;
					if (terms <= 9)
					{
						for (int n = terms - 1; n >= 1; n--)
						{
							sum = LnxmulSetSum(xGroups, yGroups, xTop, yIndex, n, sum);
						}
					}
					sum = LnxmulSetSum(xGroups, yGroups, xTop, yIndex, 0, sum);
					sum = LnxmulSetDigit1(digits, pos, sum);
					pos -= 2;
				}
				int fullTerms = xLength / 2;
				do
				{
					if (fullTerms <= 10)
					{
						for (int n = fullTerms - 1; n >= 1; n--)
						{
							sum = LnxmulSetSum(xGroups, yGroups, xTop, yIndex, n, sum);
						}
					}
					sum = LnxmulSetSum(xGroups, yGroups, xTop, yIndex, 0, sum);
					sum = LnxmulSetDigit1(digits, pos, sum);
					pos -= 2;
					yIndex--;
				}
				while (yIndex >= 0);
				for (xIndex = xTop - 1; xIndex > 0; xIndex--)
				{
					if (xIndex + 1 <= 9)
					{
						for (int n = xIndex; n >= 1; n--)
						{
							sum = LnxmulSetSum(xGroups, yGroups, xIndex, 0, n, sum);
						}
					}
					sum = LnxmulSetSum(xGroups, yGroups, xIndex, 0, 0, sum);
					sum = LnxmulSetDigit1(digits, pos, sum);
					pos -= 2;
				}
				sum += xGroups[0] * yGroups[0];
				sum = LnxmulSetDigit1(digits, pos, sum);
				pos -= 2;
				LnxmulSetDigit2(digits, pos, sum);
				pos -= 2;
			}
			// With an even length and a nonzero byte at pos, the extra leading digit is kept by
			// starting at 0 and raising exponent and length.
			if ((length & 1) == 0 && digits[pos] != 1)
			{
				exponent++;
				length++;
				start--;
			}
			// Digit byte 1 is a zero digit, so trailing ones are trimmed.
			while (digits[start + length - 2] == 1)
			{
				length--;
			}
			// Over 20 digits: round half-up on the 21st, carrying back through top digits, or else
			// trim trailing zeros.
			if (length > 21)
			{
				pos = start + 19;
				length = 21;
				if (digits[pos + 1] > 50)
				{
					while (digits[pos] == LNXBASE)
					{
						pos--;
						length--;
					}
					digits[pos]++;
				}
				else
				{
					while (digits[start + length - 2] == 1)
					{
						length--;
					}
				}
			}
			// An exponent beyond the largest becomes signed infinity; one below the smallest
			// becomes zero.
			if ((exponent & 0xFFFF) > MINUB1MAXVAL)
			{
				return (xPositive == yPositive) ? NUMBER._makePosInf() : NUMBER._makeNegInf();
			}
			if ((exponent & 0xFFFF) < LNXSGNBT)
			{
				return NUMBER._makeZero();
			}
			byte[] result;
			// Negative product: the exponent byte is complemented, the digits are re-encoded as
			// 102 minus the byte, and the terminator is appended.
			if (xPositive != yPositive)
			{
				length++;
				result = new byte[length];
				result[0] = (byte)~exponent;
				for (int i = 0; i < length - 1; i++)
				{
					result[i + 1] = (byte)(102 - digits[start + i]);
				}
				result[length - 1] = 102;
			}
			else
			{
				result = new byte[length];
				result[0] = (byte)exponent;
				for (int i = 0; i < length - 1; i++)
				{
					result[i + 1] = digits[start + i];
				}
			}
			return result;
		}

		/// <summary>
		/// Negation. Zero stays zero and the infinities swap. Other values copy their digits
		/// without the terminator, then go through _negateNumber and _setLength.
		/// </summary>
		[ThrowsAttribute(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxneg(byte[] number)
		{
			if (NUMBER._isZero(number))
			{
				return NUMBER._makeZero();
			}
			if (NUMBER._isPosInf(number))
			{
				return NUMBER._makeNegInf();
			}
			if (NUMBER._isNegInf(number))
			{
				return NUMBER._makePosInf();
			}
			int length = number.Length;
			if (!NUMBER._isPositive(number) && number[length - 1] == 102)
			{
				length--;
			}
			byte[] result = new byte[length];
			ByteCodeHelper.arraycopy_primitive_1(number, 0, result, 0, length);
			_negateNumber(result);
			return _setLength(result, length);
		}
	}
}
