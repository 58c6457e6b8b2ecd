/*
 * Formats a NUMBER byte array as text under a number format string. lnxnfn parses the format into
 * an LnxLibThinFormat and reads the field sizes from it; when LNXNFFTM is set, it derives them
 * from the value instead. It then rounds the value to fit via lnxsca, or lnxfpr for scientific
 * output. Output is built left to right in a 64-char buffer: padding, sign, currency, grouped
 * integer digits, separator, fraction, exponent, trailing currency and sign. Each base-100
 * mantissa byte is unpacked into two decimal digits.
 */
#pragma warning disable 1591

namespace oracle.sql
{
	using System;
	internal sealed partial class LnxLibThin : global::java.lang.Object, LnxLib
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new string[]{"java.sql.SQLException"})]
		public string lnxnfn(byte[] number, string format, string nls)
		{
			int digitPos = 0;
			int hiDigit = 0;
			byte[] mant = null;
			// One-element array so lnxsca can report overflow back here.
			bool[] overflow = new bool[1];
			int expNeg = 0;
			int loDigit = 1;
			LnxLibThinFormat fmt = new LnxLibThinFormat();
			fmt.parseFormat(format);

			int leftDigits = fmt.lnxnflhd;
			int rightDigits = fmt.lnxnfrhd;
			int outSize = fmt.lnxnfsiz;
			int zeroLead = fmt.lnxnfzld;
			int zeroTrail = fmt.lnxnfztr;
			if (fmt.LNXNFFRN || fmt.LNXNFFHX)
			{
				if (fmt.LNXNFFRN)
				{
					throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(1));
				}
				else
				{
					throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(1));
				}
			}
			int idx;
			int tmp;
			int exp10;
			int sigDigits;
			int width;
			// Sizes the field from the value itself: decimal exponent of the leading digit
			// (exp10), significant digit count, and the fixed-notation width including sign and
			// point.
			if (fmt.LNXNFFTM)
			{
				idx = number.Length;
				if (!NUMBER._isZero(number))
				{
					if (NUMBER._isPositive(number))
					{
						tmp = idx - 1;
						// For 123 (bytes 194, 2, 24): 2*(194-193) + 0 = 2, since a first mantissa
						// byte of 10 or less means the top base-100 digit is a single decimal
						// digit.
						exp10 = ((2 * (number[0] - 193)) + (((number[1] > 10)?1:0)));
						sigDigits = ((2 * tmp) - (((number[1] < 11)?1:0)) - (sbyte)LnxqFirstDigit[((sbyte)number[tmp])]);
						width = 0;
					}
					else
					{
						// Negative values may end with a 102 terminator, which is not a digit and
						// is dropped before counting.
						if (number[idx - 1] == 102)
						{
							idx--;
						}
						tmp = idx - 1;
						exp10 = ((2 * (62 - (sbyte)number[0])) + (((number[1] < 92)?1:0)));
						sigDigits = ((2 * tmp) - (((number[1] > 91)?1:0)) - (sbyte)LnxqFirstDigit[((sbyte)number[tmp])]);
						width = 1;
					}
				}
				else
				{
					exp10 = 0;
					sigDigits = 1;
					width = 0;
				}
				if (exp10 >= 0)
				{
					// Example: exp10 = -3 with 3 significant digits (0.00123) gives 2 leading
					// zeros + 3 digits + 1 point = 6.
					width += ((sigDigits <= exp10 + 1)?exp10 + 1:sigDigits + 1);
				}
				else
				{
					width += (-(exp10 + 1)) + sigDigits + 1;
				}
				// Fixed notation wider than 64 would not fit the output buffer, so scientific
				// notation is forced.
				if (!fmt.LNXNFFSN && width > 64)
				{
					fmt.LNXNFFSN = true;
				}
				if (fmt.LNXNFFSN)
				{
					leftDigits = 1;
					rightDigits = sigDigits - 1;
					// Scientific shows one integer digit and the remaining significant digits as
					// fraction, plus a fixed seven extra positions.
					outSize = ((sigDigits <= 1)?7:sigDigits + 7);
				}
				else
				{
					leftDigits = ((exp10 + 1 <= 0)?0:exp10 + 1);
					rightDigits = ((sigDigits - (exp10 + 1) <= 0)?0:sigDigits - (exp10 + 1));
					outSize = ((rightDigits == 0)?leftDigits + 1:leftDigits + rightDigits + 2);
				}
				if (rightDigits == 0)
				{
					fmt.LNXNFNRD = true;
				}
			}
			// Sign of the unrounded input, kept so a value that rounds to zero still carries its
			// original sign.
			int srcPositive = (((number[0] < LNXSGNBT)?0:1));
			byte[] scaled;
			if (fmt.LNXNFFSN)
			{
				scaled = lnxfpr(number, rightDigits + leftDigits);
			}
			else
			{
				scaled = lnxsca(number, leftDigits, rightDigits, overflow);
				if (overflow[0])
				{
					throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(4));
				}
			}
			char[] buf = new char[64];
			int pos = 0;
			int positive;
			int fracDigits;
			int mantLen;
			int exponent;
			int intDigits;
			int oddTail;
			// LNXNFFBL prints zero as blanks: outSize spaces in fill mode, otherwise null.
			if (NUMBER._isZero(scaled))
			{
				if (fmt.LNXNFFBL)
				{
					if (fmt.LNXNFFIL)
					{
						buf = new char[outSize];
						idx = 0;
						while (idx < outSize)
						{
							buf[idx] = ' ';
							idx++;
						}
						return (new string(buf));
					}
					else
					{
						return null;
					}
				}
				else
				{
					positive = srcPositive;
					expNeg = 0;
					fracDigits = 0;
					mantLen = 0;
					exponent = fracDigits;
					// Zero shows a single '0' only if there is an integer field and no
					// trailing-zero requirement.
					intDigits = ((leftDigits > 0 && zeroTrail == 0)?1:0);
				}
			}
			else
			{
				if (NUMBER._isNegInf(scaled) || NUMBER._isPosInf(scaled))
				{
					throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(4));
				}
				mantLen = scaled.Length - 1;
				positive = ((((sbyte)scaled[0] & LNXSGNBT) == 0)?0:1);
				if (positive == 0)
				{
					// Negative mantissa bytes are mapped to the positive encoding with 102 - b,
					// and the exponent byte is bit-flipped, so the digit loops below handle one
					// layout.
					mant = new byte[((scaled[mantLen] == 102)?mantLen:mantLen + 1)];
					if (scaled[mantLen] == 102)
					{
						mantLen--;
					}
					idx = 1;
					while (idx <= mantLen)
					{
						mant[idx] = (byte)((sbyte)(102 - scaled[idx]));
						idx++;
					}
					mant[0] = (byte)(scaled[0] ^ 255);
				}
				else
				{
					mant = scaled;
				}
				byte lastByte = mant[mantLen];
				int lastDigit = lastByte % 10;
				// A last byte ending in 1 holds a base-100 digit whose low decimal digit is 0, so
				// it contributes one fewer decimal digit.
				oddTail = ((lastDigit == 1)?1:0);
				exponent = ((2 * (mant[0] - 192)));
				digitPos = 1;
				// loDigit set means the first base-100 digit is below 10: skip its zero high digit
				// and start from the low one.
				loDigit = (((mant[digitPos] < 11)?1:0));
				if (loDigit != 0)
				{
					hiDigit = (mant[digitPos] - 1)/10;
				}
				if (fmt.LNXNFFSN)
				{
					// For 123 (mant 194, 2, 24, mantLen 2): 4 - 1 - 0 - 1 = 2 fraction digits and
					// exponent 4 - 2 = 2, giving 1.23E+02.
					fracDigits = ((2 * mantLen) - ((loDigit == 0?0:1)) - ((oddTail == 0?0:1)) - ((intDigits = 1)));
					exponent -= ((((loDigit == 0?0:1))) + 1);
					expNeg = (((exponent < 0)?1:0));
					if (expNeg != 0)
					{
						exponent = -exponent;
					}
					if (exponent < LNXBASE && fmt.LNXNFFIL)
					{
						buf[pos++] = ' ';
					}
				}
				else
				{
					// For 123 in fixed notation: exponent 4, so fracDigits = 4 - 4 - 0 = 0 and
					// intDigits = 4 - 1 = 3.
					fracDigits = ((2 * mantLen) - exponent - ((oddTail == 0?0:1)));
					intDigits = ((exponent - ((loDigit == 0?0:1))));
					// LNXNFF05 rounds the last shown digit to 0 or 5: last digits 0-2 go down to
					// 0, 3-7 become 5, and 8-9 round up through lnxrou.
					if (fmt.LNXNFF05)
					{
						if (rightDigits == 0 || fracDigits == rightDigits)
						{
							idx = digitPos + mantLen - 1;
							if (oddTail == 0)
							{
								// Byte is digit+1, so byte%10 of 0 means a low decimal digit of 9,
								// otherwise byte%10 - 1.
								tmp = mant[idx] % 10;
								tmp = ((tmp == 0?9:tmp - 1));
								if (tmp <= 2)
								{
									mant[idx] = (byte)((mant[idx] - tmp));
								}
								else
								{
									if (tmp <= 7)
									{
										mant[idx] = (byte)((mant[idx] + ((5 - tmp))));
									}
								}
							}
							else
							{
								// Here the low decimal digit is zero, so the tens digit is the
								// last shown one; bytes 1 and 51 encode base-100 digits 0 and 50.
								tmp = mant[idx]/10;
								if (tmp <= 2)
								{
									mant[idx] = 1;
								}
								else
								{
									if (tmp <= 7)
									{
										mant[idx] = 51;
									}
								}
							}
							// Rounding up may carry into a new leading byte, so every derived
							// count is recomputed from the new mantissa.
							if (tmp > 7)
							{
								digitPos--;
								mant = lnxrou(mant, fracDigits - 1);
								mantLen = mant.Length - 1;
								oddTail = ((mant[mantLen] % 10 == 1)?1:0);
								exponent = ((2 * (mant[digitPos] - 192)));
								digitPos++;
								loDigit = (((mant[digitPos] < 11)?1:0));
								if (loDigit != 0)
								{
									hiDigit = (mant[digitPos] - 1)/10;
								}
								fracDigits = ((2 * mantLen) - exponent - ((oddTail == 0?0:1)));
								intDigits = ((exponent - ((loDigit == 0?0:1))));
								// A carry that adds an integer digit beyond the field is reported
								// as overflow, message 4.
								if (intDigits > leftDigits)
								{
									throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(4));
								}
							}
						}
					}
				}
			}
			// Unused leading positions in the integer field; they are space-filled in fill mode,
			// and group positions are counted from here.
			int digitCount = leftDigits - ((zeroLead <= intDigits?intDigits:zeroLead));
			if (digitCount != 0 && fmt.LNXNFFIL)
			{
				idx = digitCount + pos;
				tmp = 0;
				while (tmp < idx)
				{
					buf[tmp] = ' ';
					tmp++;
					pos++;
				}
			}
			// Leading sign only when no trailing sign mode is set: '+' or space for positive, '<',
			// LNXMXOUT or '-' for negative; a space is written only in fill mode.
			if (!fmt.LNXNFFMI && !fmt.LNXNFFST)
			{
				if (positive != 0)
				{
					idx = ((fmt.LNXNFFSH?43:32));
				}
				else
				{
					idx = ((fmt.LNXNFFPR?60:((fmt.LNXNFFPT?LNXMXOUT:45))));
				}
				if (fmt.LNXNFFIL || idx != 32)
				{
					buf[pos++] = (char)idx;
				}
			}
			string currency;
			if (fmt.LNXNFFIC)
			{
				currency = "USD";
			}
			else
			{
				if (fmt.LNXNFFUN)
				{
					currency = "$";
				}
				else
				{
					currency = "$";
				}
			}
			if (fmt.LNXNFFDS)
			{
				buf[pos++] = '$';
			}
			else
			{
				if (fmt.LNXNFFCH)
				{
					idx = 0;
					while (idx < currency.Length)
					{
						buf[pos++] = currency[idx];
						idx++;
					}
				}
			}
			int groupIdx = 0;
			int nextGroup;
			// Skips group separator positions already passed by the unused leading positions; a
			// zero entry ends the list.
			while ((nextGroup = (fmt.lnxnfgps[groupIdx] & LNXEXPMX)) != 0)
			{
				if (nextGroup > digitCount)
				{
					break;
				}
				groupIdx++;
			}
			int padCount;
			// Leading zeros demanded by the format beyond the real integer digits, grouped like
			// digits.
			if ((padCount = zeroLead - ((intDigits <= 0?0:intDigits))) > 0)
			{
				while (padCount > 0)
				{
					buf[pos++] = '0';
					digitCount++;
					while (digitCount == nextGroup)
					{
						buf[pos++] = ',';
						groupIdx++;
						nextGroup = (fmt.lnxnfgps[groupIdx] & LNXEXPMX);
					}
					padCount--;
				}
			}
			int digit;
			// Alternates between the high and low decimal digit of each base-100 byte, advancing
			// to the next byte after the low digit.
			while (intDigits > 0)
			{
				if (mantLen != 0)
				{
					if (loDigit != 0)
					{
						digit = mant[digitPos] - 1 - (hiDigit * 10);
						digitPos++;
						mantLen--;
					}
					else
					{
						digit = (mant[digitPos] - 1)/10;
						hiDigit = digit;
					}
					buf[pos++] = lnx_chars[digit];
					digitCount++;
					while (digitCount == nextGroup)
					{
						buf[pos++] = ',';
						groupIdx++;
						nextGroup = (fmt.lnxnfgps[groupIdx] & LNXEXPMX);
					}
					intDigits--;
					loDigit ^= 1;
				}
				else
				{
					// Mantissa exhausted: remaining integer positions are zeros, as in 1200 stored
					// as the single digit 12.
					while (intDigits > 0)
					{
						buf[pos++] = '0';
						digitCount++;
						while (digitCount == nextGroup)
						{
							buf[pos++] = ',';
							groupIdx++;
							nextGroup = (fmt.lnxnfgps[groupIdx] & LNXEXPMX);
						}
						intDigits--;
					}
				}
			}
			// LNXNFFRC uses the currency text as the decimal separator.
			if (!fmt.LNXNFNRD)
			{
				if (fmt.LNXNFRDX)
				{
					buf[pos++] = '.';
				}
				else
				{
					if (fmt.LNXNFFRC)
					{
						idx = 0;
						while (idx < currency.Length)
						{
							buf[pos++] = currency[idx];
							idx++;
						}
					}
					else
					{
						buf[pos++] = '.';
					}
				}
			}
			int count;
			// Trailing zeros required beyond the actual fraction digits, never negative.
			if ((count = zeroTrail - ((fracDigits <= 0?0:fracDigits))) < 0)
			{
				count = 0;
			}
			// A negative intDigits counts zeros right after the point. For 0.001 (bytes 191, 11):
			// intDigits -2 and fracDigits 3 become "00", then one digit, giving .001.
			if (intDigits != 0)
			{
				intDigits = -intDigits;
				fracDigits -= intDigits;
				while (intDigits != 0)
				{
					buf[pos++] = '0';
					intDigits--;
				}
			}
			// Stops at whichever runs out first: mantissa digits or fraction positions.
			while (mantLen != 0 && fracDigits != 0)
			{
				if (loDigit != 0)
				{
					digit = mant[digitPos] - 1 - (hiDigit * 10);
					digitPos++;
					mantLen--;
				}
				else
				{
					digit = (mant[digitPos] - 1)/10;
					hiDigit = digit;
				}
				buf[pos++] = lnx_chars[digit];
				fracDigits--;
				loDigit ^= 1;
			}
			while (count != 0)
			{
				buf[pos++] = '0';
				count--;
			}
			if (fmt.LNXNFFSN)
			{
				buf[pos++] = 'E';
				buf[pos++] = ((expNeg == 0?'+':'-'));
				// Exponents of 100 or more get a leading '1', then two digits.
				if (exponent > 99)
				{
					buf[pos++] = '1';
					exponent -= 100;
				}
				buf[pos++] = lnx_chars[exponent/10];
				buf[pos++] = lnx_chars[exponent % 10];
			}
			if (fmt.LNXNFFCT)
			{
				idx = 0;
				while (idx < currency.Length)
				{
					buf[pos++] = currency[idx];
					idx++;
				}
			}
			// Trailing sign: '+' with LNXNFFST, or a space in fill mode to balance a bracket or
			// minus slot; negatives close with '>', ')' or '-'.
			if (positive != 0)
			{
				if (fmt.LNXNFFST)
				{
					buf[pos++] = '+';
				}
				else
				{
					if ((fmt.LNXNFFPR || fmt.LNXNFFMI || fmt.LNXNFFPT) && fmt.LNXNFFIL)
					{
						buf[pos++] = ' ';
					}
				}
			}
			else
			{
				if (fmt.LNXNFFPR)
				{
					buf[pos++] = '>';
				}
				else
				{
					if (fmt.LNXNFFPT)
					{
						buf[pos++] = ')';
					}
					else
					{
						if (fmt.LNXNFFMI || fmt.LNXNFFST)
						{
							buf[pos++] = '-';
						}
					}
				}
			}
			count = pos;
			// In fill mode the result is left-padded with spaces up to outSize.
			if (fmt.LNXNFFIL && count != outSize)
			{
				padCount = outSize - count;
				char[] pad = new char[padCount];
				tmp = 0;
				while (tmp < padCount)
				{
					pad[tmp] = ' ';
					tmp++;
				}
				global::java.lang.StringBuffer sb = new global::java.lang.StringBuffer();
				sb.append(new string(pad));
				sb.append(new string(buf, 0, count));
				return sb.ToString();
			}
			else
			{
				return (new string(buf, 0, count));
			}
		}
	}
}

#pragma warning restore 1591
