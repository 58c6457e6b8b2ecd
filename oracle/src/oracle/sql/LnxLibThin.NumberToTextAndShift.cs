/*
 * Converts numbers held as byte arrays (an exponent byte, then digit bytes that each hold two
 * decimal digits, with negatives stored mirrored and possibly ending in byte 102) to and from
 * other forms. lnxnuc renders such an array as a right-aligned string of an exact width, choosing
 * fixed or exponent notation, and calls lnxfpr to cut digits when they do not fit. The lnxren
 * overloads build an array from a double or float by scaling with powerTable and rounding.
 * lnxshift moves the decimal point by rewriting the exponent and, for odd shifts, repacking every
 * digit byte. lnxsin, lnxsnh and lnxtnh only forward to lnxqtra. Characters come from lnx_chars,
 * indexed by the pairs held in the LnxqComponents tables.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.sql;
using oracle.core.lmx;

namespace oracle.sql
{
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		/// <summary>
		/// Returns exactly |width| characters, with the number right-aligned and padded on the left
		/// with lnx_chars[12]; a non-null format or a zero width throws SQLException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public string lnxnuc(byte[] number, int width, string format)
		{
			bool pointInPair = false;
			if (format != null)
			{
				throw new SQLException(CoreException.getMessage(12));
			}
			char[] chars = this.lnx_chars;
			int decimalPoint = 46;
			if (width == 0)
			{
				throw new SQLException(CoreException.getMessage(13));
			}
			// A negative width rules out fixed notation, so the number is always written in
			// exponent form; its absolute value is used as the width.
			bool allowFixed = width >= 0;
			if (!allowFixed)
			{
				width = -width;
			}
			char[] result = new char[width];
			bool negative = !NUMBER._isPositive(number);
			bool writeSign = negative;
			byte[][] components;
			int available;
			// A negative number keeps one column for its sign, so available is the room left for
			// digits, point and exponent.
			if (negative)
			{
				components = LnxLibThin.LnxqComponents_N;
				available = width - 1;
			}
			else
			{
				components = LnxLibThin.LnxqComponents_P;
				available = width;
			}
			// Each pass recomputes the layout from the current bytes; a pass that finds too many
			// digits replaces number with lnxfpr(number, maxDigits) and starts over.
			bool retry = true;
			while (retry)
			{
				bool fixedFormat = allowFixed;
				int length = number.Length;
				int padding;
				int index;
				int maxDigits;
				int zeroCount;
				int position;
				int start;
				byte exponentIndex;
				bool hasPoint;
				bool leadingHalf;
				bool trailingHalf;
				int leadingPairs;
				int trailingPairs;
				if (length == 1)
				{
					// A single byte equal to LNXSGNBT prints as one lnx_chars[0] in fixed form, or
					// as a five-character exponent form that needs width of at least 5.
					if (number[0] == LnxLibThin.LNXSGNBT)
					{
						if (fixedFormat)
						{
							padding = width - 1;
							result[padding] = chars[0];
						}
						else
						{
							if (width < 5)
							{
								throw new SQLException(CoreException.getMessage(13));
							}
							padding = width - 5;
							result[padding] = chars[0];
							result[padding + 1] = chars[41];
							result[padding + 2] = chars[10];
							result[padding + 3] = chars[0];
							result[padding + 4] = chars[0];
						}
						for (index = 0; index < padding; index++)
						{
							result[index] = chars[12];
						}
						return new string(result);
					}
					// Any other single byte prints as lnx_chars[11] followed by lnx_chars[21], so
					// it needs width 2.
					if (width < 2)
					{
						throw new SQLException(CoreException.getMessage(13));
					}
					padding = width - 2;
					result[padding] = chars[11];
					result[padding + 1] = chars[21];
					for (index = 0; index < padding; index++)
					{
						result[index] = chars[12];
					}
					return new string(result);
				}
				if (length == 2 && number[0] == LnxLibThin.MINUB1MAXVAL && number[1] == 101)
				{
					padding = width - 1;
					result[padding] = chars[21];
					for (index = 0; index < padding; index++)
					{
						result[index] = chars[12];
					}
					return new string(result);
				}
				int lastIndex;
				int exponent;
				int digitCount;
				// The trailing 102 of a negative array is not a digit and is dropped before
				// counting. exponent is the decimal position of the leading digit: for {194, 2,
				// 24}, 2*(194-193)+0 = 2. digitCount is two per digit byte, minus one when the
				// first byte holds a single digit, minus the LnxqFirstDigit entry for the last
				// byte.
				if (negative)
				{
					if (number[length - 1] == 102)
					{
						length--;
					}
					lastIndex = length - 1;
					exponent = 2 * (62 - number[0]) + ((number[1] < 92) ? 1 : 0);
					digitCount = 2 * lastIndex - ((number[1] > 91) ? 1 : 0) - LnxLibThin.LnxqFirstDigit[(sbyte)number[lastIndex]];
				}
				else
				{
					lastIndex = length - 1;
					exponent = 2 * (number[0] - 193) + ((number[1] > 10) ? 1 : 0);
					digitCount = 2 * lastIndex - ((number[1] < 11) ? 1 : 0) - LnxLibThin.LnxqFirstDigit[(sbyte)number[lastIndex]];
				}
				if (fixedFormat)
				{
					// A non-negative exponent stays fixed only if its integer digits fit. A
					// negative one switches to exponent form only when it is below -5, the point
					// and leading zeros plus digits exceed available, and available is over 6.
					if (exponent >= 0)
					{
						fixedFormat = exponent < available;
					}
					else
					{
						fixedFormat = !(exponent < -5 && digitCount - exponent > available && available > 6);
					}
				}
				if (fixedFormat)
				{
					if (exponent >= 0)
					{
						// One column goes to the point when there is room for digits after it. For
						// a negative exponent the point and -(exponent+1) leading zeros use
						// -exponent columns.
						maxDigits = (available > exponent + 1) ? (available - 1) : available;
					}
					else
					{
						maxDigits = available + exponent;
					}
					if (maxDigits < digitCount)
					{
						number = this.lnxfpr(number, maxDigits);
						continue;
					}
					retry = false;
					if (exponent >= 0)
					{
						// Worked case exponent 2, digitCount 5: leadingHalf is true, leadingPairs
						// = 3 with the low bit cleared = 2, trailingHalf is false and
						// trailingPairs = 2. The output is 1 half digit, 2 pair characters, the
						// point and 2 more, which is 6 columns.
						if (digitCount > exponent + 1)
						{
							padding = available - (digitCount + 1);
							hasPoint = true;
							pointInPair = false;
							leadingHalf = (exponent & 1) == 0;
							trailingHalf = ((digitCount - exponent) & 1) == 0;
							// The mask clears the low bit, so these counts are even character
							// counts that are written two per byte.
							leadingPairs = (exponent + 1) & (int.MaxValue - 1);
							trailingPairs = (digitCount - (exponent + 1)) & (int.MaxValue - 1);
							start = padding;
						}
						else
						{
							// When there is no fractional part, the zeros needed between the last
							// digit and the point position are written directly after the digits,
							// past the sign column if there is one.
							padding = available - (exponent + 1);
							zeroCount = exponent + 1 - digitCount;
							hasPoint = false;
							leadingHalf = (exponent & 1) == 0;
							trailingHalf = (zeroCount & 1) > 0;
							leadingPairs = digitCount - (leadingHalf ? 1 : 0) - (trailingHalf ? 1 : 0);
							trailingPairs = 0;
							if (zeroCount != 0)
							{
								position = padding + (writeSign ? 1 : 0) + digitCount;
								for (index = 0; index < zeroCount; index++)
								{
									result[position + index] = chars[0];
								}
							}
							start = padding;
						}
					}
					else
					{
						// Fraction below one: the sign, the point and the leading zeros are
						// written here, and digit output starts after them. writeSign is cleared
						// so the shared code does not write the sign twice.
						padding = available - (digitCount - exponent);
						int leadingZeros = -(exponent + 1);
						hasPoint = false;
						leadingHalf = (leadingZeros & 1) > 0;
						trailingHalf = ((leadingZeros + digitCount) & 1) > 0;
						leadingPairs = 0;
						trailingPairs = digitCount - (leadingHalf ? 1 : 0) - (trailingHalf ? 1 : 0);
						position = padding;
						if (writeSign)
						{
							result[position] = chars[11];
							position++;
							writeSign = false;
						}
						result[position] = (char)decimalPoint;
						position++;
						if (leadingZeros != 0)
						{
							for (index = 0; index < leadingZeros; index++)
							{
								result[position + index] = chars[0];
							}
							position += leadingZeros;
						}
						start = position;
					}
					for (index = 0; index < padding; index++)
					{
						result[index] = chars[12];
					}
				}
				else
				{
					// Exponent form keeps 5 columns for point, marker, exponent sign and two
					// exponent digits, or 6 when the exponent needs three digits.
					maxDigits = available - ((exponent <= 99 && exponent >= -99) ? 5 : 6);
					if (maxDigits < 2)
					{
						throw new SQLException(CoreException.getMessage(13));
					}
					if (maxDigits < digitCount)
					{
						number = this.lnxfpr(number, maxDigits);
						continue;
					}
					retry = false;
					if (digitCount == 1)
					{
						zeroCount = maxDigits - 1;
						hasPoint = true;
						pointInPair = (exponent & 1) > 0;
						leadingHalf = !pointInPair;
						trailingHalf = false;
						leadingPairs = 0;
						trailingPairs = 0;
					}
					else
					{
						zeroCount = maxDigits - digitCount;
						hasPoint = true;
						// An odd exponent means the first byte holds two integer-side digits, so
						// the point goes between them instead of after the first half digit.
						pointInPair = (exponent & 1) > 0;
						leadingHalf = !pointInPair;
						trailingHalf = pointInPair == ((digitCount & 1) > 0);
						leadingPairs = 0;
						trailingPairs = digitCount - (leadingHalf ? 1 : 2) - (trailingHalf ? 1 : 0);
					}
					// The zero fill starts after the sign, the leading digit, the point and the
					// remaining digitCount-1 digits, and pads the mantissa to maxDigits digits.
					position = (writeSign ? 1 : 0) + 1 + digitCount;
					if (zeroCount != 0)
					{
						for (index = 0; index < zeroCount; index++)
						{
							result[position + index] = chars[0];
						}
						position += zeroCount;
					}
					if (exponent < 0)
					{
						exponent = -exponent;
						result[position] = chars[41];
						result[position + 1] = chars[11];
					}
					else
					{
						result[position] = chars[41];
						result[position + 1] = chars[10];
					}
					// Exponent digits are looked up in LnxqComponents_P at the value plus one.
					// Above 99, lnx_chars[1] is written first and exponent-100 is looked up the
					// same way.
					if (exponent > 99)
					{
						result[position + 2] = chars[1];
						exponentIndex = (byte)(exponent - 99);
						result[position + 3] = chars[LnxLibThin.LnxqComponents_P[exponentIndex][0]];
						result[position + 4] = chars[LnxLibThin.LnxqComponents_P[exponentIndex][1]];
					}
					else
					{
						exponentIndex = (byte)(exponent + 1);
						result[position + 2] = chars[LnxLibThin.LnxqComponents_P[exponentIndex][0]];
						result[position + 3] = chars[LnxLibThin.LnxqComponents_P[exponentIndex][1]];
					}
					// Exponent form always fills the whole width, so there is no padding.
					start = 0;
				}
				// Shared digit emission: byteIndex walks the digit bytes from 1, and components
				// maps each byte to two indexes into lnx_chars.
				int byteIndex = 1;
				position = start;
				if (writeSign)
				{
					result[position] = chars[11];
					position++;
				}
				// A leading half writes only the second digit of the first byte.
				if (leadingHalf)
				{
					result[position] = chars[components[(sbyte)number[byteIndex]][1]];
					position++;
					byteIndex++;
				}
				int end;
				if (leadingPairs != 0)
				{
					end = position + leadingPairs;
					while (position < end)
					{
						result[position] = chars[components[(sbyte)number[byteIndex]][0]];
						position++;
						result[position] = chars[components[(sbyte)number[byteIndex]][1]];
						position++;
						byteIndex++;
					}
				}
				if (hasPoint)
				{
					if (pointInPair)
					{
						result[position] = chars[components[(sbyte)number[byteIndex]][0]];
						position++;
						result[position] = (char)decimalPoint;
						position++;
						result[position] = chars[components[(sbyte)number[byteIndex]][1]];
						position++;
						byteIndex++;
					}
					else
					{
						result[position] = (char)decimalPoint;
						position++;
					}
				}
				if (trailingPairs != 0)
				{
					end = position + trailingPairs;
					while (position < end)
					{
						result[position] = chars[components[(sbyte)number[byteIndex]][0]];
						position++;
						result[position] = chars[components[(sbyte)number[byteIndex]][1]];
						position++;
						byteIndex++;
					}
				}
				// A trailing half writes only the first digit of the last byte used.
				if (trailingHalf)
				{
					result[position] = chars[components[(sbyte)number[byteIndex]][0]];
					position++;
					byteIndex++;
				}
			}
			return new string(result);
		}

		/// <summary>
		/// Scales |value| into the first digit-byte range using powerTable rows, collects eight
		/// digit bytes and rounds them, then hands the exponent and digits to NUMBER._toLnxFmt with
		/// the sign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] lnxren(double value)
		{
			byte[] digits = new byte[LnxLibThin.LNXDIGS];
			int exponent = 0;
			bool positive = !(value < 0.0);
			value = Math.abs(value);
			int index;
			if (value < 1.0)
			{
				// Each row whose entry [2] is at least the value subtracts row[0] from the
				// exponent and multiplies by row[1]. One extra ORANUM_FBASE step corrects a value
				// still below one.
				for (index = 0; index < 8; index++)
				{
					if (LnxLibThin.powerTable[index][2] >= value)
					{
						exponent -= ByteCodeHelper.d2i(LnxLibThin.powerTable[index][0]);
						value *= LnxLibThin.powerTable[index][1];
					}
				}
				if (value < 1.0)
				{
					exponent += -1;
					value *= LnxLibThin.ORANUM_FBASE;
				}
			}
			else
			{
				for (index = 0; index < 8; index++)
				{
					if (LnxLibThin.powerTable[index][1] <= value)
					{
						exponent += ByteCodeHelper.d2i(LnxLibThin.powerTable[index][0]);
						value *= LnxLibThin.powerTable[index][2];
					}
				}
			}
			// Exponents above 62 or below -65 throw SQLException with messages 3 and 2.
			if (exponent > 62)
			{
				throw new SQLException(CoreException.getMessage(3));
			}
			if (exponent < -65)
			{
				throw new SQLException(CoreException.getMessage(2));
			}
			bool roundOnNextPair = value < 10.0;
			int count = 8;
			index = 0;
			int digit = (sbyte)ByteCodeHelper.d2i(value);
			// The loop leaves a ninth digit in digit, which is used only for rounding.
			while (index < count)
			{
				digits[index] = (byte)digit;
				value = (value - digit) * LnxLibThin.ORANUM_FBASE;
				digit = (sbyte)ByteCodeHelper.d2i(value);
				index++;
			}
			index = 7;
			// With a one-decimal-digit leading byte, the ninth byte rounds the eighth when it is
			// 50 or more. Otherwise the eighth byte is rounded to a multiple of ten: 45 becomes 50
			// and 44 becomes 40.
			if (roundOnNextPair)
			{
				if (digit >= 50)
				{
					digits[index] = (byte)(digits[index] + 1);
				}
			}
			else
			{
				digits[index] = (byte)((digits[index] + 5) / 10 * 10);
			}
			// Carries ripple left while a byte equals LNXBASE. A carry out of byte 0 raises the
			// exponent and leaves 1.
			while (digits[index] == LnxLibThin.LNXBASE)
			{
				if (index == 0)
				{
					exponent++;
					digits[index] = 1;
					break;
				}
				digits[index] = 0;
				index--;
				digits[index] = (byte)(digits[index] + 1);
			}
			// Trailing zero digit bytes are dropped, but at least one byte is always kept.
			index = 7;
			while (index != 0 && digits[index] == 0)
			{
				count--;
				index--;
			}
			byte[] result = new byte[count + 1];
			result[0] = (byte)exponent;
			ByteCodeHelper.arraycopy_primitive_1(digits, 0, result, 1, count);
			return NUMBER._toLnxFmt(result, positive);
		}

		/// <summary>
		/// Float version: it uses powerTable rows 3 to 7 only, has no exponent range check and
		/// keeps 4 or 5 digit bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxren(float value)
		{
			byte[] digits = new byte[LnxLibThin.LNXDIGS];
			int exponent = 0;
			bool positive = !(value < 0f);
			value = Math.abs(value);
			int index;
			if (value < 1f)
			{
				for (index = 3; index < 8; index++)
				{
					if (LnxLibThin.powerTable[index][2] >= value)
					{
						exponent -= ByteCodeHelper.d2i(LnxLibThin.powerTable[index][0]);
						value = (float)(value * LnxLibThin.powerTable[index][1]);
					}
				}
				if (value < 1f)
				{
					exponent += -1;
					value = (float)(value * LnxLibThin.ORANUM_FBASE);
				}
			}
			else
			{
				for (index = 3; index < 8; index++)
				{
					if (LnxLibThin.powerTable[index][1] <= value)
					{
						exponent += ByteCodeHelper.d2i(LnxLibThin.powerTable[index][0]);
						value = (float)(value * LnxLibThin.powerTable[index][2]);
					}
				}
			}
			bool roundOnNextPair;
			int count;
			// A two-digit leading byte keeps 4 bytes and rounds with the fifth. Otherwise 5 bytes
			// are kept and the last one is rounded to a multiple of ten.
			if (value >= 10f)
			{
				roundOnNextPair = true;
				count = 4;
			}
			else
			{
				roundOnNextPair = false;
				count = 5;
			}
			index = 0;
			int digit = (sbyte)ByteCodeHelper.f2i(value);
			while (index < count)
			{
				digits[index] = (byte)digit;
				value = (float)((value - digit) * 100f);
				digit = (sbyte)ByteCodeHelper.f2i(value);
				index++;
			}
			// The loop leaves index one past the last stored byte.
			index--;
			if (roundOnNextPair)
			{
				if (digit >= 50)
				{
					digits[index] = (byte)(digits[index] + 1);
				}
			}
			else
			{
				digits[index] = (byte)((digits[index] + 5) / 10 * 10);
			}
			while (digits[index] == LnxLibThin.LNXBASE)
			{
				if (index == 0)
				{
					exponent++;
					digits[index] = 1;
					break;
				}
				digits[index] = 0;
				index--;
				digits[index] = (byte)(digits[index] + 1);
			}
			index = count - 1;
			while (index > 0 && digits[index] == 0)
			{
				count--;
				index--;
			}
			byte[] result = new byte[count + 1];
			result[0] = (byte)exponent;
			ByteCodeHelper.arraycopy_primitive_1(digits, 0, result, 1, count);
			return NUMBER._toLnxFmt(result, positive);
		}

		/// <summary>
		/// Returns a new array for the number with its decimal point moved by shift places.
		/// Positive values raise the exponent, and C# division truncates toward zero, so shift -3
		/// uses -shift/2 = 1.
		/// </summary>
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public byte[] lnxshift(byte[] number, int shift)
		{
			int originalLength = number.Length;
			byte[] result = new byte[LnxLibThin.LNXM_NUM];
			int index;
			// These three special arrays are returned as copies unchanged.
			if ((number[0] == LnxLibThin.LNXSGNBT && originalLength == 1) || (originalLength == 2 && number[0] == LnxLibThin.MINUB1MAXVAL && number[1] == 101) || (originalLength == 1 && number[0] == 0))
			{
				byte[] copy = new byte[originalLength];
				for (index = 0; index < originalLength; index++)
				{
					copy[index] = number[index];
				}
				return copy;
			}
			// A clear top bit in the exponent byte marks a negative number, whose exponent is
			// stored mirrored from MINUB1MAXVAL.
			bool negative = ((sbyte)number[0] >> 7) == 0;
			int exponent;
			if (!negative)
			{
				exponent = number[0];
			}
			else
			{
				exponent = (LnxLibThin.MINUB1MAXVAL - number[0]) & LnxLibThin.MINUB1MAXVAL;
			}
			int length = originalLength;
			// An odd shift moves every digit by half a byte, so each new byte is built with
			// digitTable from the second digit of one byte and the first digit of the next.
			if ((shift & 1) > 0)
			{
				byte[][] components;
				byte[][] digitTable;
				int zeroByte;
				if (negative)
				{
					if (number[length - 1] == 102)
					{
						length--;
					}
					components = LnxLibThin.LnxqComponents_N;
					digitTable = LnxLibThin.LnxqDigit_N;
					zeroByte = 101;
				}
				else
				{
					components = LnxLibThin.LnxqComponents_P;
					digitTable = LnxLibThin.LnxqDigit_P;
					zeroByte = 1;
				}
				int source;
				int target;
				// When the leading byte has two digits, bytes move one place right and the
				// exponent gains one more unit: shift 3 adds 2, and shift -3 subtracts 1.
				if (components[(sbyte)number[1]][0] != 0)
				{
					if (shift < 0)
					{
						exponent -= -shift / 2;
					}
					else
					{
						exponent += shift / 2 + 1;
					}
					source = length - 2;
					target = length - 1;
					bool roundUp;
					// If the array is already at LNXDIGS, the spilled last digit is dropped and
					// used for rounding when it is 5 or more. Otherwise it becomes a new final
					// byte.
					if (length > LnxLibThin.LNXDIGS)
					{
						roundUp = components[(sbyte)number[source + 1]][1] >= 5;
					}
					else
					{
						result[target + 1] = digitTable[components[(sbyte)number[source + 1]][1]][0];
						length++;
						roundUp = false;
					}
					while (source > 0)
					{
						result[target] = digitTable[components[(sbyte)number[source]][1]][components[(sbyte)number[source + 1]][0]];
						source--;
						target--;
					}
					result[1] = digitTable[0][components[(sbyte)number[source + 1]][0]];
					if (roundUp)
					{
						// Rounding skips back over bytes equal to carryByte, shortening the array,
						// then steps the first other byte; a negative number steps it down by one
						// because its digits are mirrored.
						int carryByte = negative ? 2 : LnxLibThin.LNXBASE;
						int increment = negative ? -1 : 1;
						target = LnxLibThin.LNXDIGS;
						while (result[target] == carryByte)
						{
							target--;
							length--;
						}
						result[target] = (byte)(result[target] + increment);
					}
				}
				else
				{
					// When the leading byte has one digit, bytes move one place left and the
					// exponent loses one more unit for a negative shift.
					if (shift < 0)
					{
						exponent -= -shift / 2 + 1;
					}
					else
					{
						exponent += shift / 2;
					}
					source = 1;
					for (target = 1; target < length - 1; target++)
					{
						result[target] = digitTable[components[(sbyte)number[source]][1]][components[(sbyte)number[source + 1]][0]];
						source++;
					}
					result[target] = digitTable[components[(sbyte)number[source]][1]][0];
				}
				// Trailing zero digit bytes (1 when positive, 101 when negative) are trimmed, and
				// a negative number gets its 102 ending back.
				while (result[length - 1] == zeroByte)
				{
					length--;
				}
				if (negative)
				{
					length++;
					result[length - 1] = 102;
				}
			}
			else
			{
				// An even shift only changes the exponent, and the digit bytes are copied as they
				// are.
				if (shift < 0)
				{
					exponent -= -shift / 2;
				}
				else
				{
					exponent += shift / 2;
				}
				for (index = 1; index < length; index++)
				{
					result[index] = number[index];
				}
			}
			// If the exponent goes past MINUB1MAXVAL, the method returns {0} for a negative number
			// or {0xFF, 101} for a positive one. Below LNXSGNBT it returns {0x80}.
			if (exponent > LnxLibThin.MINUB1MAXVAL)
			{
				byte[] overflow;
				if (negative)
				{
					overflow = new byte[1];
				}
				else
				{
					overflow = new byte[2];
					overflow[0] = unchecked((byte)(-1));
					overflow[1] = 101;
				}
				return overflow;
			}
			if (exponent < LnxLibThin.LNXSGNBT)
			{
				return new byte[]
				{
					unchecked((byte)(-128))
				};
			}
			// The exponent is encoded again, mirrored for a negative number, and the array is
			// trimmed to length.
			if (!negative)
			{
				result[0] = (byte)exponent;
			}
			else
			{
				result[0] = (byte)(LnxLibThin.MINUB1MAXVAL - exponent);
			}
			byte[] shifted = new byte[length];
			for (index = 0; index < length; index++)
			{
				shifted[index] = result[index];
			}
			return shifted;
		}

		/// <summary>
		/// Like the next two methods, it only passes the number to lnxqtra with a fixed selector (4
		/// here, 7 and 8 below), and the result and any SQLException come from there.
		/// </summary>
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxsin(byte[] number)
		{
			return this.lnxqtra(number, 4);
		}

		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxsnh(byte[] number)
		{
			return this.lnxqtra(number, 7);
		}

		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] lnxtnh(byte[] number)
		{
			return this.lnxqtra(number, 8);
		}
	}
}
