/*
 * Converts the library's byte-array numbers to double and computes integer powers, hex-to-number
 * conversion and transcendental functions from the basic lnxadd, lnxsub, lnxmul and lnxdiv
 * arithmetic. lnxnur builds a double from groups of digits scaled through factorTable and
 * powerTable. lnxpow raises a number to an int by repeated squaring. lnxqh2n parses hex text into
 * base-million groups before writing digit bytes. lnxqtra sums Taylor series for the circular,
 * hyperbolic and exponential functions, and lnxqtri finds arc tangents by Newton steps on lnxtan,
 * from which it derives arc sine and arc cosine.
 */
namespace oracle.sql {
	using System;
	using IKVM.Attributes;
	using IKVM.Runtime;
	
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		/// <summary>
		/// Works on the unpacked form from _fromLnxFmt, where element 0 is the signed exponent and
		/// the rest are base-LNXBASE digits; the magnitude is built first and the sign is applied
		/// at the end.
		/// </summary>
		public double lnxnur(byte[] number)
		{
			int position = 1;
			bool truncated = false;
			int tableLength = factorTable.Length;
			byte[] digits = NUMBER._fromLnxFmt(number);
			// A one-figure leading digit lets a full eighth digit be kept, because the figures
			// that fit in a double are counted from the first significant figure.
			bool smallLead = (sbyte) digits[1] < 10;
			double maxExponent = factorTable[0][0];
			double minExponent = factorTable[0][0] - (tableLength - LNXDIGS);
			int index;
			int scale;
			// Exponents outside the range factorTable covers are clamped to its first or last
			// usable row, and the excess goes into scale, which powerTable applies after the
			// digits are summed.
			if ((sbyte) digits[0] > maxExponent || (sbyte) digits[0] < minExponent)
			{
				if ((sbyte) digits[0] > maxExponent)
				{
					index = -1;
					scale = ByteCodeHelper.d2i((sbyte) digits[0] - maxExponent);
				}
				else
				{
					index = -1 + (tableLength - LNXDIGS);
					scale = ByteCodeHelper.d2i((sbyte) digits[0] - minExponent);
				}
			}
			else
			{
				index = -1 + ByteCodeHelper.d2i(maxExponent - (sbyte) digits[0]);
				scale = 0;
			}
			int remaining = digits.Length - 1;
			// At most eight digits are used; truncated asks for rounding on the first digit that
			// is dropped.
			if (smallLead ? remaining > 8 : remaining >= 8)
			{
				remaining = 8;
				truncated = true;
			}
			int chunk;
			double factor;
			double result;
			// The leading remaining % 4 digits form a short first group, so the loop below always
			// reads whole groups of four; index advances so that it names the row of each group's
			// last digit.
			switch (remaining % 4)
			{
			case 3:
				chunk = ((sbyte) digits[1] * LNXBASE + (sbyte) digits[2]) * LNXBASE + (sbyte) digits[3];
				index += 3;
				factor = factorTable[index][1];
				// A factor below 1 means the row also holds the exact divisor in column 2;
				// dividing by it gives a more exact value than multiplying by a rounded fraction.
				if (factor < 1.0)
				{
					result = chunk / factorTable[index][2];
				}
				else
				{
					result = chunk * factorTable[index][1];
				}
				position += 3;
				remaining -= 3;
				break;
			case 2:
				chunk = (sbyte) digits[1] * LNXBASE + (sbyte) digits[2];
				index += 2;
				factor = factorTable[index][1];
				if (factor < 1.0)
				{
					result = chunk / factorTable[index][2];
				}
				else
				{
					result = chunk * factorTable[index][1];
				}
				position += 2;
				remaining -= 2;
				break;
			case 1:
				chunk = (sbyte) digits[1];
				index++;
				factor = factorTable[index][1];
				if (factor < 1.0)
				{
					result = chunk / factorTable[index][2];
				}
				else
				{
					result = chunk * factorTable[index][1];
				}
				position++;
				remaining--;
				break;
			default:
				result = 0.0;
				break;
			}
			while (remaining > 0)
			{
				// Four base-LNXBASE digits are combined into one int before one scaling, which
				// cuts the number of floating-point roundings.
				chunk = (((sbyte) digits[position] * LNXBASE + (sbyte) digits[position + 1]) * LNXBASE + (sbyte) digits[position + 2]) * LNXBASE + (sbyte) digits[position + 3];
				index += 4;
				factor = factorTable[index][1];
				if (factor < 1.0)
				{
					result += chunk / factorTable[index][2];
				}
				else
				{
					result += chunk * factorTable[index][1];
				}
				position += 4;
				remaining -= 4;
			}
			if (truncated)
			{
				if (smallLead)
				{
					// digits[position] is the first dropped digit; above 50 it adds one unit at
					// the scale of the last kept digit.
					if ((sbyte) digits[position] > 50)
					{
						chunk = 1;
						result += chunk * factorTable[index][1];
					}
				}
				else
				{
					// Rounds the last kept digit to a multiple of ten and adds the difference,
					// e.g. 47 gives 50 - 47 = 3 units and 42 gives 40 - 42 = -2 units.
					position--;
					sbyte lastDigit = (sbyte) digits[position];
					if (lastDigit % 10 >= 5)
					{
						chunk = (lastDigit / 10 + 1) * 10;
					}
					else
					{
						chunk = lastDigit / 10 * 10;
					}
					chunk -= lastDigit;
					result += chunk * factorTable[index][1];
				}
			}
			if (scale != 0)
			{
				int row = 0;
				// row advances after every check, so each powerTable row's power is applied at
				// most once while scale is reduced to zero.
				while (scale > 0)
				{
					if (ByteCodeHelper.d2i(powerTable[row][0]) <= scale)
					{
						scale -= ByteCodeHelper.d2i(powerTable[row][0]);
						result *= powerTable[row][1];
					}
					row++;
				}
				while (scale < 0)
				{
					if (ByteCodeHelper.d2i(powerTable[row][0]) <= -scale)
					{
						scale += ByteCodeHelper.d2i(powerTable[row][0]);
						result *= powerTable[row][2];
					}
					row++;
				}
			}
			// The magnitude was computed unsigned, so negation is the only step that depends on
			// the original number's sign.
			return !NUMBER._isPositive(number) ? -result : result;
		}
		
		/// <summary>
		/// Square-and-multiply: for exponent 5 (binary 101) result takes x and then x^4, while
		/// power is squared from x to x^2 to x^4, and the final squaring is skipped.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		public byte[] lnxpow(byte[] number, int exponent)
		{
			byte[] power;
			if (exponent >= 0)
			{
				power = new byte[number.Length];
				ByteCodeHelper.arraycopy_primitive_1(number, 0, power, 0, number.Length);
			}
			else
			{
				// Negating int.MinValue overflows, so this computes x^(MinValue+1) and divides
				// once more by x.
				if (exponent == int.MinValue)
				{
					power = lnxpow(number, int.MinValue + 1);
					return lnxdiv(power, number);
				}
				exponent = -exponent;
				// A negative exponent is handled by raising the reciprocal to the positive
				// exponent.
				power = lnxdiv(lnxqone, number);
			}
			byte[] result = lnxqone;
			while (exponent > 0)
			{
				if ((exponent & 1) == 1)
				{
					result = lnxmul(result, power);
				}
				exponent >>= 1;
				if (exponent > 0)
				{
					power = lnxmul(power, power);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Divides by a small int by first converting it to a number with lnxmin.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		private byte[] lnxqIDiv(byte[] number, int divisor)
		{
			byte[] divisorNumber = lnxmin(divisor);
			return lnxdiv(number, divisorNumber);
		}
		
		/// <summary>
		/// Character.digit returns -1 for a character that is not a decimal digit.
		/// </summary>
		private static int lnxqctn(char character)
		{
			return java.lang.Character.digit(character, 10);
		}
		
		/// <summary>
		/// Accumulates the value in base-1000000 groups (three base-100 digits each), stored from
		/// groups[13] downward, with first marking the most significant group in use.
		/// </summary>
		private byte[] lnxqh2n(char[] hex)
		{
			int position = 0;
			int count = hex.Length;
			long[] groups = new long[14];
			int first = 13;
			int last = 13;
			byte[] overflow = new byte[42];
			int overflowStart = 1;
			// Trailing NUL characters and leading '0' characters are skipped; if nothing is left
			// the result is zero.
			while (count != 0 && hex[count - 1] == 0)
			{
				count--;
			}
			while (count != 0 && hex[position] == '0')
			{
				position++;
				count--;
			}
			if (count == 0)
			{
				return NUMBER._makeZero();
			}
			groups[last] = 0L;
			// The count % 3 leading hex digits (three when it divides evenly) are read first, so
			// every later step consumes exactly three hex digits, a 12-bit chunk.
			int leadingHex = count % 3;
			if (leadingHex == 0)
			{
				leadingHex = 3;
			}
			for (int shift = (leadingHex - 1) * 4; shift >= 0; shift -= 4)
			{
				groups[last] = LNXQH2N_DIGIT(hex[position], shift, groups[last]);
				position++;
				count--;
			}
			int group;
			while (count != 0)
			{
				long carry = 0L;
				carry = LNXQH2N_DIGIT(hex[position], 8, carry);
				carry = LNXQH2N_DIGIT(hex[position + 1], 4, carry);
				carry = LNXQH2N_DIGIT(hex[position + 2], 0, carry);
				// Multiplies the whole value by 4096 (the << 12) and adds the new chunk, carrying
				// in base 1000000; a carry left over opens a new high group.
				for (group = last; group >= first; group--)
				{
					carry += groups[group] << 12;
					groups[group] = carry % 1000000L;
					carry /= 1000000L;
				}
				if (carry != 0L)
				{
					first--;
					groups[first] = carry;
				}
				position += 3;
				count -= 3;
			}
			// Base-100 digit count: e.g. two groups with a top group of 4095 give 3 * 1 + 1 + 1 =
			// 5 digits.
			int digitCount = 3 * (last - first) + 1;
			digitCount += groups[first] >= 100L ? 1 : 0;
			digitCount += groups[first] >= 10000L ? 1 : 0;
			byte[] result = new byte[LNXM_NUM];
			int resultStart = 0;
			// The exponent byte is digitCount + 192, and each digit byte below stores its base-100
			// value plus one.
			result[resultStart] = (byte) (digitCount + 192);
			byte[] target;
			int offset;
			int length;
			// When there are more digits than LNXDIGS, they are written to the overflow buffer,
			// whose slot 0 is kept free for a carry out of the first digit.
			if (digitCount > LNXDIGS)
			{
				target = overflow;
				offset = overflowStart;
				length = 21;
			}
			else
			{
				target = result;
				offset = resultStart + 1;
				length = digitCount + 1;
			}
			// The top group contributes only its significant base-100 digits: three, two or one
			// according to digitCount % 3.
			int leadingDigits = digitCount % 3;
			if (leadingDigits == 0)
			{
				target[offset] = (byte) (groups[first] / 10000L + 1L);
				offset++;
			}
			if (leadingDigits != 1)
			{
				target[offset] = (byte) (groups[first] % 10000L / 100L + 1L);
				offset++;
			}
			target[offset] = (byte) (groups[first] % 100L + 1L);
			offset++;
			for (group = first + 1; group <= last; group++)
			{
				target[offset] = (byte) (groups[group] / 10000L + 1L);
				target[offset + 1] = (byte) (groups[group] % 10000L / 100L + 1L);
				target[offset + 2] = (byte) (groups[group] % 100L + 1L);
				offset += 3;
			}
			if (digitCount > LNXDIGS)
			{
				offset = overflowStart + LNXDIGS;
				// A first dropped digit byte above 50 rounds up; runs of maximal digits are cut
				// off by shortening length, and a carry past the first digit moves the start into
				// slot 0 and raises the exponent by one.
				if ((sbyte) overflow[offset] > 50)
				{
					overflow[overflowStart - 1] = 1;
					offset--;
					while ((sbyte) overflow[offset] == LNXBASE)
					{
						offset--;
						length--;
					}
					overflow[offset] = (byte) (overflow[offset] + 1);
					if (offset < overflowStart)
					{
						overflowStart--;
						result[resultStart] = (byte) (result[resultStart] + 1);
						length = 2;
					}
				}
				for (int i = 0; i < length; i++)
				{
					result[resultStart + 1 + i] = overflow[overflowStart + i];
				}
			}
			// Trailing zero digits (byte value 1) are trimmed, and the final array keeps only
			// length bytes, exponent byte included.
			offset = resultStart + (length - 1);
			while ((sbyte) target[offset] == 1)
			{
				offset--;
				length--;
			}
			byte[] trimmed = new byte[length];
			ByteCodeHelper.arraycopy_primitive_1(result, 0, trimmed, 0, length);
			return trimmed;
		}
		
		/// <summary>
		/// function selects the result: 3, 4 and 5 give cosine, sine and their quotient; 6, 7 and 8
		/// give the sums of the even and odd series terms and their quotient; 9 gives e to the
		/// power number.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		private byte[] lnxqtra(byte[] number, int function)
		{
			byte[] pi = NUMBER.pi().shareBytes();
			byte[] minusOne = lnxmin(-1L);
			long exponent = 0L;
			byte[] term;
			byte[] x;
			byte[] xSquared;
			if (function == 3 || function == 4 || function == 5)
			{
				term = lnxmul(lnxqtwo, pi);
				x = lnxabs(number);
				// For 3, 4 and 5 the argument is reduced to |number| mod 2π, moved into (-π, π]
				// and given back its sign, so the series converge quickly.
				x = lnxmod(x, term);
				if (lnxcmp(x, pi) > 0)
				{
					x = lnxsub(x, term);
				}
				if (lnxsgn(number) == -1)
				{
					x = lnxneg(x);
				}
				xSquared = lnxmul(x, x);
			}
			else if (function == 9)
			{
				// For 9 the number is split into integer and fractional parts; the series runs on
				// the fractional part only, and an integer part whose exponent byte is below 60 or
				// above 195 returns zero or positive infinity at once.
				x = lnxmod(number, lnxqone);
				term = lnxsub(number, x);
				if (term[0] < 60)
				{
					return NUMBER._makeZero();
				}
				if (term[0] > 195)
				{
					return NUMBER._makePosInf();
				}
				exponent = lnxsni(term);
				xSquared = lnxmul(x, x);
			}
			else
			{
				x = new byte[number.Length];
				ByteCodeHelper.arraycopy_primitive_1(number, 0, x, 0, number.Length);
				xSquared = lnxmul(x, x);
			}
			byte[] cosPositive = null;
			byte[] cosNegative = null;
			int denominator;
			// Even-power terms alternate between cosNegative and cosPositive: denominators 1*2
			// then 3*4 give x^2/2! and x^4/4!, so term always holds x^n/n!.
			if (function != 4 && function != 7)
			{
				term = lnxqone;
				cosPositive = lnxqone;
				cosNegative = NUMBER._makeZero();
				int cosIndex = 0;
				do
				{
					term = lnxmul(xSquared, term);
					denominator = (cosIndex + 1) * (cosIndex + 2);
					cosIndex += 2;
					term = lnxqIDiv(term, denominator);
					cosNegative = lnxadd(cosNegative, term);
					term = lnxmul(xSquared, term);
					denominator = (cosIndex + 1) * (cosIndex + 2);
					cosIndex += 2;
					term = lnxqIDiv(term, denominator);
					cosPositive = lnxadd(cosPositive, term);
				}
				while (term[0] + LNXDIGS >= cosPositive[0] && cosNegative[0] != MINUB1MAXVAL);
			}
			byte[] sinPositive = null;
			byte[] sinNegative = null;
			if (function != 3 && function != 6)
			{
				term = new byte[x.Length];
				ByteCodeHelper.arraycopy_primitive_1(x, 0, term, 0, x.Length);
				sinPositive = new byte[x.Length];
				ByteCodeHelper.arraycopy_primitive_1(x, 0, sinPositive, 0, x.Length);
				sinNegative = NUMBER._makeZero();
				int sinIndex = 1;
				do
				{
					term = lnxmul(xSquared, term);
					denominator = (sinIndex + 1) * (sinIndex + 2);
					sinIndex += 2;
					term = lnxqIDiv(term, denominator);
					sinNegative = lnxadd(sinNegative, term);
					term = lnxmul(xSquared, term);
					denominator = (sinIndex + 1) * (sinIndex + 2);
					sinIndex += 2;
					term = lnxqIDiv(term, denominator);
					sinPositive = lnxadd(sinPositive, term);
					// Stops when the term is zero or its exponent is more than LNXDIGS away from
					// the running sum, i.e. it no longer changes the sum's kept digits.
					if ((term[0] == LNXSGNBT && term.Length == 1) || (term[0] >= LNXSGNBT && term[0] + LNXDIGS < sinPositive[0]) || (term[0] < LNXSGNBT && term[0] > sinPositive[0] + LNXDIGS))
					{
						break;
					}
				}
				while (sinNegative[0] != MINUB1MAXVAL && sinNegative[0] != 0);
			}
			byte[] cosine = null;
			byte[] sine;
			if (function == 3 || function == 4 || function == 5)
			{
				if (function == 3 || function == 5)
				{
					cosine = lnxsub(cosPositive, cosNegative);
					// Cosine and sine are clamped to [-1, 1] to absorb rounding in the series
					// sums.
					if (lnxcmp(cosine, lnxqone) > 0)
					{
						cosine = lnxqone;
					}
					else if (lnxcmp(cosine, minusOne) < 0)
					{
						cosine = minusOne;
					}
				}
				if (function == 3)
				{
					return cosine;
				}
				sine = lnxsub(sinPositive, sinNegative);
				if (lnxcmp(sine, lnxqone) > 0)
				{
					sine = lnxqone;
				}
				else if (lnxcmp(sine, minusOne) < 0)
				{
					sine = minusOne;
				}
				if (function == 4)
				{
					return sine;
				}
				return lnxdiv(sine, cosine);
			}
			if (function == 6)
			{
				// The sum of all even terms is the hyperbolic cosine series, and the sum of all
				// odd terms is the hyperbolic sine series.
				return lnxadd(cosPositive, cosNegative);
			}
			if (function == 7)
			{
				return lnxadd(sinPositive, sinNegative);
			}
			sine = lnxadd(sinPositive, sinNegative);
			cosine = lnxadd(cosPositive, cosNegative);
			if (function == 8)
			{
				return lnxdiv(sine, cosine);
			}
			// cosh plus sinh of the fractional part gives e to that part, which is multiplied by e
			// raised to the integer part through lnxpow.
			byte[] euler = NUMBER.e().shareBytes();
			byte[] fractionPart = lnxadd(cosine, sine);
			x = lnxpow(euler, (int) exponent);
			return lnxmul(fractionPart, x);
		}
		
		/// <summary>
		/// function 0, 1 and 2 select arc cosine, arc sine and arc tangent; all three go through
		/// the same arc tangent iteration.
		/// </summary>
		[Throws(new string[] { "java.sql.SQLException" })]
		private byte[] lnxqtri(byte[] number, int function)
		{
			byte[] pi = NUMBER.pi().shareBytes();
			byte[] halfPi = lnxdiv(pi, lnxqtwo);
			if (function == 2)
			{
				if (NUMBER._isPosInf(number))
				{
					return halfPi;
				}
				if (NUMBER._isNegInf(number))
				{
					return lnxneg(halfPi);
				}
			}
			byte[] x = lnxabs(number);
			byte[] angle;
			byte[] correction;
			if (function == 1 || function == 0)
			{
				// Arguments above 1 in magnitude are rejected for arc sine and arc cosine.
				if (lnxcmp(x, lnxqone) > 0)
				{
					throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(11));
				}
				// For an exponent byte of 183 or less the argument is small enough that arc sine
				// is taken as the argument itself and arc cosine as π/2 minus it.
				if (x[0] <= 183)
				{
					if (function == 1)
					{
						angle = new byte[number.Length];
						ByteCodeHelper.arraycopy_primitive_1(number, 0, angle, 0, number.Length);
						return angle;
					}
					return lnxsub(halfPi, number);
				}
				// With cos θ = |x|, sqrt((1 - |x|) / (1 + |x|)) is tan(θ/2), so the arc tangent
				// below gives θ/2.
				angle = lnxsub(lnxqone, x);
				correction = lnxadd(lnxqone, x);
				x = lnxdiv(angle, correction);
				x = lnxsqr(x);
			}
			int comparison;
			// Values above 1 are inverted so the iteration runs on [0, 1]; comparison is kept so
			// that the result can later be turned into π/2 - angle.
			if ((comparison = lnxcmp(x, lnxqone)) > 0)
			{
				x = lnxdiv(lnxqone, x);
			}
			angle = new byte[x.Length];
			ByteCodeHelper.arraycopy_primitive_1(x, 0, angle, 0, x.Length);
			int iteration = 1;
			while (true)
			{
				// Newton step for tan(angle) = x: the correction is (x - tan a) / (1 + tan² a).
				correction = lnxtan(angle);
				byte[] difference = lnxsub(x, correction);
				correction = lnxmul(correction, correction);
				correction = lnxadd(correction, lnxqone);
				correction = lnxdiv(difference, correction);
				// A base-100 exponent is derived from the exponent byte, read differently for
				// negative values.
				int correctionExponent = correction[0] < LNXSGNBT ? 62 - correction[0] : correction[0] - 193;
				int angleExponent = angle[0] < LNXSGNBT ? 62 - angle[0] : angle[0] - 193;
				// Stops when the correction is zero, lies more than 15 exponent steps below the
				// angle, or after 16 tries.
				if ((correction[0] == LNXSGNBT && correction.Length == 1) || (correctionExponent & MINUB1MAXVAL) + 15 < (angleExponent & MINUB1MAXVAL) || iteration > 15)
				{
					break;
				}
				angle = lnxadd(angle, correction);
				iteration++;
			}
			if (comparison > 0)
			{
				angle = lnxsub(halfPi, angle);
			}
			// Negative rounding noise is replaced by zero, and values above π/2 by π/2.
			if (angle[0] < LNXSGNBT)
			{
				angle = NUMBER._makeZero();
			}
			if (lnxcmp(angle, halfPi) > 0)
			{
				angle = halfPi;
			}
			if (function == 1 || function == 0)
			{
				angle = lnxmul(angle, lnxqtwo);
			}
			switch (function)
			{
			case 1:
				// Arc sine is π/2 - acos(|x|) with the argument's sign, and arc cosine of a
				// non-positive argument is π - acos(|x|).
				if (NUMBER._isPositive(number))
				{
					return lnxsub(halfPi, angle);
				}
				return lnxsub(angle, halfPi);
			case 0:
				if (NUMBER._isPositive(number))
				{
					return angle;
				}
				return lnxsub(pi, angle);
			case 2:
				if (NUMBER._isPositive(number))
				{
					return angle;
				}
				return lnxneg(angle);
			default:
				throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(11));
			}
		}
	}
}
