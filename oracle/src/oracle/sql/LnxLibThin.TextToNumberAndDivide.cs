/*
 * Converts numeric text into the variable-length base-100 byte form used by NUMBER values, and
 * divides two such byte values. Parsing reads the text with the locale's decimal separator and
 * minus sign, finds the decimal exponent and the significant digits, and rounds them to the kept
 * count. It then packs the digits in pairs whose boundaries follow the exponent's parity. Division
 * unpacks both operands into combined base-10000 digits, runs long division, rounds the quotient
 * to the byte limit and re-encodes it, complementing the bytes for a negative result. Zero,
 * infinity and out-of-range exponents return the values built by NUMBER, and lnxexp forwards to
 * lnxqtra.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;

using java.io;
using java.lang;
using java.security;


#pragma warning disable 1591

namespace oracle.sql
{
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		/// <summary>
		/// Parses number (an optional sign, digits with an optional separator, and an optional E
		/// exponent, with spaces around it) into a NUMBER byte array. When precisionGiven or
		/// scaleGiven is set, digits beyond scale decimal places are rounded off; the precision
		/// value itself only decides whether that rounding applies. Example: "123.45" gives
		/// exponent 2, digits 1|23|45 and exponent byte 193 + 1 = 194.
		/// </summary>
		[LineNumberTable(new byte[] {
			155, 234, 69, 226, 69, 98, 99, 163, 98, 98,
			99, 99, 98, 227, 69, 99, 99, 99, 227, 74,
			227, 75, 167, 110, 103, 133, 11, 226, 71, 108,
			109, 173, 100, 231, 46, 226, 86, 167, 105, 105,
			169, 200, 99, 167, 130, 6, 242, 70, 102, 105,
			169, 111, 198, 164, 130, 6, 239, 70, 164, 130,
			6, 242, 70, 103, 167, 149, 166, 163, 130, 6,
			242, 70, 166, 228, 70, 134, 174, 168, 196, 170,
			114, 236, 69, 134, 111, 169, 143, 198, 164, 130,
			6, 239, 70, 164, 130, 110, 230, 61, 242, 71,
			103, 135, 132, 132, 227, 73, 130, 6, 242, 77,
			135, 228, 69, 167, 100, 164, 228, 52, 229, 83,
			167, 105, 130, 6, 233, 70, 105, 163, 228, 29,
			226, 104, 228, 70, 99, 130, 6, 233, 70, 169,
			105, 163, 228, 44, 226, 89, 232, 70, 44, 226,
			69, 167, 166, 131, 166, 131, 163, 232, 51, 226,
			82, 228, 69, 203, 105, 137, 232, 69, 131, 233,
			70, 178, 233, 69, 134, 102, 242, 56, 226, 79,
			134, 102, 114, 195, 134, 102, 102, 131, 164, 99,
			108, 99, 108, 99, 99, 227, 49, 226, 84, 164,
			169, 105, 227, 60, 226, 73, 234, 52, 226, 82,
			233, 70, 135, 167, 99, 111, 140, 47, 130, 118,
			246, 55, 226, 78, 99, 108, 111, 246, 69, 142,
			132, 200, 232, 69, 145, 168, 105, 99, 196, 164,
			101, 106, 2, 167, 102, 230, 69, 132, 103, 162,
			110, 108, 2, 167, 102, 230, 57, 230, 77, 132,
			132, 110, 108, 2, 167, 102, 230, 58, 226, 74,
			230, 70, 132, 103, 194, 110, 108, 2, 167, 102,
			230, 56, 230, 78, 132, 110, 97, 2, 167, 102,
			230, 69, 132, 255, 9, 69, 164, 44, 2, 226,
			71, 204, 164, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		public byte[] lnxcpn(string number, bool precisionGiven, int precision, bool scaleGiven, int scale, string language)
		{
			// Parse state shared by the scanning, rounding and packing stages below; the packing
			// flags from splitAtPoint through trailingHalf are settled before any byte is written.
			int fractionStart = 0;
			int exponent = 0;
			bool negative = false;
			bool exponentNegative = false;
			int fractionLength = 0;
			int fractionSignificant = 0;
			int exponentDigits = 0;
			bool splitAtPoint = false;
			bool pairAcrossPoint = false;
			bool leadingHalf = false;
			bool trailingHalf = false;
			bool carried = false;

			java.util.Locale locale;
			if (language != null)
			{
				// Text before the first underscore is the language and text after it is the
				// country, so "fr_CA" is looked up as two parts; an unknown or null language falls
				// back to the default locale.
				int separator = language.IndexOf('_');
				oracle.gss.util.NLSLocale nlsLocale = oracle.gss.util.NLSLocale.getInstance();
				if (separator == -1)
				{
					locale = nlsLocale.getJavaLocale(language);
				}
				else
				{
					string languagePart = language.Substring(0, separator);
					string countryPart = language.Substring(separator + 1);
					locale = nlsLocale.getJavaLocale(languagePart, countryPart);
				}
				if (locale == null)
				{
					locale = java.util.Locale.getDefault();
				}
			}
			else
			{
				locale = java.util.Locale.getDefault();
			}

			// The separator and minus sign come from this locale, while the plus sign and the
			// exponent letters E and e are fixed characters.
			java.text.DecimalFormatSymbols symbols = new java.text.DecimalFormatSymbols(locale);
			char decimalSeparator = symbols.getDecimalSeparator();
			char minusSign = symbols.getMinusSign();
			char[] chars = number.ToCharArray();
			int pos = 0;
			int last = chars.Length - 1;

			// pos is the cursor over chars and each loop checks pos <= last, so empty or all-space
			// text falls through to the zero result below.
			while (pos <= last && Character.isSpaceChar(chars[pos]))
			{
				pos++;
			}
			if (pos <= last && (chars[pos] == minusSign || chars[pos] == '+'))
			{
				negative = chars[pos] == minusSign;
				pos++;
			}

			int integerStart = pos;
			// Leading zeros are skipped separately so that integerSignificant counts from the
			// first non-zero digit: "007.5" gives integerLength 3 and integerSignificant 1.
			while (pos <= last && chars[pos] == '0')
			{
				pos++;
			}
			int integerSignificantStart = pos;
			while (pos <= last && Character.isDigit(chars[pos]))
			{
				pos++;
			}
			int integerLength = pos - integerStart;
			int integerSignificant = pos - integerSignificantStart;

			if (pos <= last && chars[pos] == decimalSeparator)
			{
				pos++;
				fractionStart = pos;
				while (pos <= last && Character.isDigit(chars[pos]))
				{
					pos++;
				}
				fractionLength = pos - fractionStart;
				int fractionEnd = pos;
				// Walking back over trailing zeros sets fractionSignificant: "1.250" gives
				// fractionLength 3 and fractionSignificant 2, and an all-zero fraction gives 0.
				do
				{
					pos--;
				}
				while (pos >= fractionStart && chars[pos] == '0');
				fractionSignificant = pos - fractionStart + 1;
				pos = fractionEnd;
			}

			// An exponent part is read only after at least one digit, so text with no digits is
			// never read as having an exponent.
			if (integerLength + fractionLength != 0)
			{
				if (pos <= last && (chars[pos] == 'E' || chars[pos] == 'e'))
				{
					pos++;
					if (pos <= last && (chars[pos] == minusSign || chars[pos] == '+'))
					{
						exponentNegative = chars[pos] == minusSign;
						pos++;
					}
					int exponentStart = pos;
					while (pos <= last && chars[pos] == '0')
					{
						pos++;
					}
					int exponentSignificantStart = pos;
					while (pos <= last && Character.isDigit(chars[pos]))
					{
						// exponentDigits counts the exponent digits after its leading zeros and is
						// checked later against a three-digit limit.
						exponent = exponent * 10 + (chars[pos] - '0');
						pos++;
					}
					int exponentLength = pos - exponentStart;
					exponentDigits = pos - exponentSignificantStart;
					if (exponentLength != 0 && exponentNegative)
					{
						exponent = -exponent;
					}
				}
				while (pos <= last && Character.isSpaceChar(chars[pos]))
				{
					pos++;
				}
			}

			// From here on, exponent is the decimal power of the first significant digit and
			// digitStart is that digit's index in chars; leadDigits and fractionDigits count the
			// kept digits before and after the separator.
			int leadDigits;
			int fractionDigits;
			int digitStart;
			if (integerSignificant != 0)
			{
				if (fractionSignificant != 0)
				{
					exponent += integerSignificant - 1;
					leadDigits = integerSignificant;
					fractionDigits = fractionSignificant;
					digitStart = integerSignificantStart;
				}
				else
				{
					// With no fraction, trailing zeros of the integer are dropped because the
					// exponent already records their place: "1200" gives exponent 3 and leadDigits
					// 2.
					exponent += integerSignificant - 1;
					pos = integerSignificantStart + (integerSignificant - 1);
					while (chars[pos] == '0')
					{
						pos--;
					}
					leadDigits = pos - integerSignificantStart + 1;
					fractionDigits = 0;
					digitStart = integerSignificantStart;
				}
			}
			else if (fractionSignificant != 0)
			{
				// A value below one is held as its fraction digits alone, with no separator
				// inside: "0.0012" skips two zeros, so exponent drops by 3 to -3 and leadDigits is
				// 4 - 2 = 2.
				pos = fractionStart;
				while (chars[pos] == '0')
				{
					pos++;
				}
				exponent -= pos - fractionStart + 1;
				leadDigits = fractionSignificant - (pos - fractionStart);
				fractionDigits = 0;
				digitStart = pos;
			}
			else
			{
				return NUMBER._makeZero();
			}

			// The limit depends on parity because an even exponent puts the first digit alone in a
			// half-filled byte.
			int maxDigits = (exponent & 1) != 1 ? 39 : LNXMXOUT;
			int totalDigits = leadDigits + fractionDigits;
			int keepDigits;
			if (precisionGiven || scaleGiven)
			{
				if (!scaleGiven)
				{
					scale = 0;
				}
				// keepDigits counts from the first significant digit up to scale places after the
				// point: 123.456 with scale 1 keeps 2 + 1 + 1 = 4 digits, giving 123.4. When only
				// precision is given, scale counts as 0.
				keepDigits = exponent + 1 + scale;
			}
			else
			{
				keepDigits = totalDigits;
			}
			keepDigits = java.lang.Math.min(keepDigits, maxDigits);
			// A negative count, or a count of zero when the first digit is below 5, rounds the
			// value to zero: 0.004 with scale 2 gives -3 + 1 + 2 = 0, and the first digit is '4'.
			if (keepDigits < 0 || keepDigits == 0 && chars[digitStart] < '5')
			{
				return NUMBER._makeZero();
			}

			bool roundUp = false;
			if (keepDigits < totalDigits)
			{
				// pos is set to the first dropped digit; the extra 1 steps over the separator when
				// the cut falls among the fraction digits, which follow the integer digits in
				// chars.
				pos = digitStart + keepDigits + (keepDigits < leadDigits ? 0 : 1);
				if (chars[pos] < '5')
				{
					// Rounding down walks back over zeros and the separator, so pos ends on the
					// last non-zero kept digit.
					do
					{
						pos--;
					}
					while (pos >= digitStart && (chars[pos] == '0' || chars[pos] == decimalSeparator));
				}
				else
				{
					// Rounding up walks back over nines, which drop out, so pos ends on the digit
					// that roundUp later increments: 1.2996 kept to 4 digits stops on the '2' and
					// becomes 1.3.
					do
					{
						pos--;
					}
					while (pos >= digitStart && (chars[pos] == '9' || chars[pos] == decimalSeparator));
					roundUp = true;
				}

				// When every kept digit was a 9, the value becomes a single 1 at the next
				// exponent. "99.9" rounded to 2 digits becomes "100". The text is rewritten as
				// "?10" so that digitStart = 1 reads a '1' and the pair code can use the '0'. A
				// shorter array is replaced with one of three characters first.
				if (pos < digitStart)
				{
					if (chars.Length < 3)
					{
						chars = new char[3];
					}
					chars[1] = '1';
					chars[2] = '0';
					digitStart = 1;
					exponent++;
					splitAtPoint = false;
					leadingHalf = (exponent & 1) != 1;
					trailingHalf = false;
					leadDigits = (exponent & 1) != 1 ? 0 : 2;
					fractionDigits = 0;
					roundUp = false;
					carried = true;
				}
				else if (fractionDigits != 0)
				{
					// pos - digitStart counts chars, and the separator sits at leadDigits. A last
					// kept digit before the separator drops the fraction entirely; otherwise pos -
					// digitStart - leadDigits is the count of kept fraction digits.
					if (pos - digitStart < leadDigits)
					{
						leadDigits = pos - digitStart + 1;
						fractionDigits = 0;
					}
					else
					{
						fractionDigits = pos - digitStart - leadDigits;
					}
				}
				else
				{
					// With no separator among the digits, the kept count is the span from
					// digitStart up to pos.
					leadDigits = pos - digitStart + 1;
				}
			}

			// The carried case has already set its own layout flags, so this layout step runs only
			// for the normal digits.
			if (!carried)
			{
				if (fractionDigits != 0)
				{
					// Bytes hold digit pairs aligned to even powers. An even exponent leaves the
					// first digit alone (leadingHalf). When parities match, the last integer digit
					// and the first fraction digit share a byte across the separator
					// (pairAcrossPoint). trailingHalf marks a last digit left alone as a high
					// half. The counts then shrink to even numbers for the pair loops. "1.5" gives
					// both halves, with bytes for 1 and 50.
					splitAtPoint = true;
					pairAcrossPoint = (exponent & 1) == (leadDigits & 1);
					leadingHalf = (exponent & 1) != 1;
					trailingHalf = pairAcrossPoint != ((fractionDigits & 1) == 1);
					leadDigits -= (leadingHalf ? 1 : 0) + (pairAcrossPoint ? 1 : 0);
					fractionDigits -= (pairAcrossPoint ? 1 : 0) + (trailingHalf ? 1 : 0);
				}
				else
				{
					splitAtPoint = false;
					leadingHalf = (exponent & 1) != 1;
					// "120", stored as "12" with exponent 2, gives both leadingHalf and
					// trailingHalf: bytes for 1 and 20, that is 1*100 + 20.
					trailingHalf = (exponent & 1) == (leadDigits & 1);
					leadDigits -= (leadingHalf ? 1 : 0) + (trailingHalf ? 1 : 0);
				}
			}

			// These range checks use exponentNegative (the sign written after E) together with the
			// three-digit limit on exponentDigits; values that are too large become signed
			// infinity and values that are too small become zero.
			if (!exponentNegative && (exponentDigits > 3 || exponent > 125))
			{
				if (negative)
				{
					return NUMBER._makeNegInf();
				}
				return NUMBER._makePosInf();
			}
			if (exponentNegative && (exponentDigits > 3 || exponent < -130))
			{
				return NUMBER._makeZero();
			}

			// Byte 0 is reserved for the exponent; index counts the bytes written and becomes the
			// length passed to _setLength.
			byte[] result = new byte[LNXM_NUM];
			int index = 1;
			pos = digitStart;
			if (leadingHalf)
			{
				result[index] = digitPtr(0, lnxqctn(chars[pos]), negative);
				index++;
				pos++;
			}
			int end;
			if (leadDigits != 0)
			{
				end = pos + leadDigits;
				for (; pos < end; pos += 2)
				{
					// Each byte is built by digitPtr from a high digit, a low digit and the sign,
					// with each digit converted from its char by lnxqctn.
					result[index] = digitPtr(lnxqctn(chars[pos]), lnxqctn(chars[pos + 1]), negative);
					index++;
				}
			}
			if (splitAtPoint)
			{
				if (pairAcrossPoint)
				{
					// The shared pair reads chars[pos] and chars[pos + 2], skipping the separator
					// at pos + 1, and then moves past all three.
					result[index] = digitPtr(lnxqctn(chars[pos]), lnxqctn(chars[pos + 2]), negative);
					index++;
					pos += 3;
				}
				else
				{
					// Without a shared pair, only the separator is skipped.
					pos++;
				}
			}
			if (fractionDigits != 0)
			{
				end = pos + fractionDigits;
				for (; pos < end; pos += 2)
				{
					result[index] = digitPtr(lnxqctn(chars[pos]), lnxqctn(chars[pos + 1]), negative);
					index++;
				}
			}
			if (trailingHalf)
			{
				result[index] = digitPtr(lnxqctn(chars[pos]), 0, negative);
				index++;
				pos++;
			}
			if (roundUp)
			{
				// The increment lands on the last byte written. A trailing half holds its digit in
				// the tens place, hence 10, and negative bytes run the other way, hence the
				// subtraction. The digit it lands on was not a 9, so no further carry arises.
				result[index - 1] = (byte)(result[index - 1] + (negative ? -1 : 1) * (trailingHalf ? 10 : 1));
			}

			int exponentByte;
			// exponentByte is 193 plus the floor of exponent / 2: exponent 2 gives 194, and -3
			// gives 193 - 2 = 191, since the floor of -1.5 is -2.
			if (exponent < 0)
			{
				exponentByte = 193 - (1 - exponent) / 2;
			}
			else
			{
				exponentByte = 193 + exponent / 2;
			}
			// A negative value stores the bitwise complement of the exponent byte.
			result[0] = (byte)(negative ? ~exponentByte : exponentByte);
			return _setLength(result, index);
		}

		/// <summary>
		/// Divides two NUMBER byte arrays and returns the quotient in the same form, rounded to the
		/// byte limit. Zero and infinity are checked first, and the result's sign comes from
		/// comparing the two signs.
		/// </summary>
		[LineNumberTable(new byte[] {
			163, 227, 98, 99, 98, 99, 105, 228, 71, 233,
			70, 233, 70, 200, 233, 75, 109, 133, 132, 103,
			237, 69, 109, 133, 132, 103, 237, 70, 179, 134,
			136, 200, 179, 200, 108, 123, 201, 134, 168, 200,
			108, 123, 201, 232, 80, 103, 100, 133, 130, 102,
			230, 61, 230, 70, 167, 133, 113, 102, 166, 130,
			118, 103, 230, 60, 229, 54, 229, 84, 133, 116,
			102, 166, 130, 121, 103, 230, 60, 229, 74, 103,
			100, 133, 167, 133, 113, 102, 166, 130, 118, 103,
			230, 60, 229, 54, 229, 84, 133, 116, 102, 166,
			130, 121, 103, 230, 60, 229, 82, 99, 195, 231,
			75, 195, 102, 230, 71, 143, 102, 106, 144, 102,
			135, 143, 244, 30, 229, 114, 99, 196, 120, 244,
			71, 140, 164, 102, 99, 130, 123, 102, 230, 60,
			230, 72, 108, 152, 137, 100, 130, 102, 230, 61,
			236, 69, 116, 170, 133, 100, 130, 106, 230, 61,
			231, 69, 116, 170, 102, 167, 159, 2, 102, 130,
			6, 205, 134, 194, 102, 134, 244, 72, 134, 230,
			69, 130, 6, 231, 71, 110, 153, 239, 70, 201,
			133, 103, 255, 5, 61, 226, 71, 103, 243, 69,
			204, 134, 108, 212, 134, 195, 130, 6, 231, 70,
			110, 121, 239, 70, 113, 42, 97, 38, 226, 69,
			169, 134, 136, 200, 169, 232, 78, 102, 201, 100,
			132, 167, 112, 134, 198, 226, 72, 106, 109, 106,
			102, 106, 166, 230, 48, 229, 85, 164, 237, 69,
			231, 69, 201, 102, 134, 105, 228, 61, 226, 70,
			137, 105, 133, 18, 206, 102, 41, 226, 69, 103,
			41, 162, 146, 163
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		public byte[] lnxdiv(byte[] dividend, byte[] divisor)
		{
			int dividendLength = dividend.Length;
			int divisorLength = divisor.Length;
			byte[] result = new byte[LNXM_NUM];
			int[] dividendDigits = new int[LNXM_NUM];
			int[] divisorDigits = new int[10];
			int[] quotient = new int[13];

			// A set LNXSGNBT bit in byte 0 marks a positive value. For a negative value the
			// exponent is complemented, and a trailing 102 byte is left out of the length so that
			// it is not read as a digit.
			bool dividendPositive = (dividend[0] & LNXSGNBT) != 0;
			int dividendExponent = dividend[0];
			if (!dividendPositive)
			{
				dividendExponent = ~dividendExponent;
				if (dividend[dividendLength - 1] == 102)
				{
					dividendLength--;
				}
			}

			bool divisorPositive = (divisor[0] & LNXSGNBT) != 0;
			int divisorExponent = divisor[0];
			if (!divisorPositive)
			{
				divisorExponent = ~divisorExponent;
				if (divisor[divisorLength - 1] == 102)
				{
					divisorLength--;
				}
			}

			// A divisor with no mantissa bytes whose masked exponent equals LNXSGNBT counts as
			// zero and gives signed infinity; the same test on the dividend gives zero.
			if ((divisorExponent & MINUB1MAXVAL) == LNXSGNBT && divisorLength == 1)
			{
				if (dividendPositive == divisorPositive)
				{
					return NUMBER._makePosInf();
				}
				return NUMBER._makeNegInf();
			}
			if ((dividendExponent & MINUB1MAXVAL) == LNXSGNBT && dividendLength == 1)
			{
				return NUMBER._makeZero();
			}

			int mantissaIndex = dividendLength == 1 ? 0 : 1;
			// An infinite dividend gives signed infinity and an infinite divisor gives zero;
			// mantissaIndex keeps the 101 test inside the array when only the exponent byte
			// exists.
			if ((dividendExponent & MINUB1MAXVAL) == MINUB1MAXVAL && (dividendLength == 2 || dividend[mantissaIndex] == 101) || dividendLength == 1 && dividend[0] == 0)
			{
				if (dividendPositive == divisorPositive)
				{
					return NUMBER._makePosInf();
				}
				return NUMBER._makeNegInf();
			}
			mantissaIndex = divisorLength == 1 ? 0 : 1;
			if ((divisorExponent & MINUB1MAXVAL) == MINUB1MAXVAL && (divisorLength == 2 || divisor[mantissaIndex] == 101) || divisorLength == 1 && divisor[0] == 0)
			{
				return NUMBER._makeZero();
			}

			// Mantissa bytes are combined two at a time into base LNXDIV_LNXBASE_SQUARED digits,
			// aligned so that the first pair lands in slot 0 and the last in dividendLast; the
			// higher slots up to 21 are cleared for the long division to read.
			int dividendLast = dividendLength / 2 - 1;
			int index = 21;
			int byteIndex = dividendLength - 2;
			for (; index > dividendLast; index--)
			{
				dividendDigits[index] = 0;
			}
			if (dividendPositive)
			{
				// An even array length leaves an odd number of mantissa bytes, so the last byte
				// stands alone as a high half. Positive bytes hold each digit plus one, the form
				// written at the end of this method, and the constants remove those offsets.
				if ((dividendLength & 1) == 0)
				{
					dividendDigits[index] = dividend[byteIndex + 1] * LNXBASE - LNXBASE;
					byteIndex--;
					index--;
				}
				while (byteIndex > 0)
				{
					dividendDigits[index] = dividend[byteIndex] * LNXBASE + dividend[byteIndex + 1] - 101;
					byteIndex -= 2;
					index--;
				}
			}
			else
			{
				if ((dividendLength & 1) == 0)
				{
					// Negative bytes hold 102 minus the positive byte, as built at the end of this
					// method, and subtracting from 10100 or 10201 undoes that.
					dividendDigits[index] = 10100 - dividend[byteIndex + 1] * LNXBASE;
					byteIndex--;
					index--;
				}
				while (byteIndex > 0)
				{
					dividendDigits[index] = 10201 - (dividend[byteIndex] * LNXBASE + dividend[byteIndex + 1]);
					byteIndex -= 2;
					index--;
				}
			}

			// The divisor is unpacked the same way into divisorDigits.
			int divisorLast = divisorLength / 2 - 1;
			int divisorIndex = divisorLast;
			int divisorByte = divisorLength - 2;
			if (divisorPositive)
			{
				if ((divisorLength & 1) == 0)
				{
					divisorDigits[divisorIndex] = divisor[divisorByte + 1] * LNXBASE - LNXBASE;
					divisorByte--;
					divisorIndex--;
				}
				while (divisorByte > 0)
				{
					divisorDigits[divisorIndex] = divisor[divisorByte] * LNXBASE + divisor[divisorByte + 1] - 101;
					divisorByte -= 2;
					divisorIndex--;
				}
			}
			else
			{
				if ((divisorLength & 1) == 0)
				{
					divisorDigits[divisorIndex] = 10100 - divisor[divisorByte + 1] * LNXBASE;
					divisorByte--;
					divisorIndex--;
				}
				while (divisorByte > 0)
				{
					divisorDigits[divisorIndex] = 10201 - (divisor[divisorByte] * LNXBASE + divisor[divisorByte + 1]);
					divisorByte -= 2;
					divisorIndex--;
				}
			}

			int quotientFirst = 0;
			int quotientLast = -1;
			int carryIndex;
			// A divisor of at most two mantissa bytes fits into one combined digit, so short
			// division applies: each step divides the remainder, shifts it up one digit and brings
			// in the next dividend digit. It stops when the remainder is zero and the dividend is
			// used up, or at 12 quotient digits, or 13 when the first digit is zero.
			if (divisorLength <= 3)
			{
				index = 0;
				int remainder = dividendDigits[0];
				int divisorDigit = divisorDigits[0];
				do
				{
					int digit = remainder / divisorDigit;
					index++;
					remainder -= digit * divisorDigit;
					remainder = remainder * LNXDIV_LNXBASE_SQUARED + dividendDigits[index];
					quotientLast++;
					quotient[quotientLast] = digit;
					if (remainder == 0 && index >= dividendLast)
					{
						break;
					}
				}
				while (quotientLast < 10 + (quotient[0] != 0 ? 1 : 2));
			}
			else
			{
				// Longer divisors estimate each quotient digit from the leading two combined
				// digits of the remainder and the divisor, held as doubles. The estimate times the
				// rest of the divisor is then subtracted from the window from start + 2 to stop,
				// which slides by one each step.
				int start = 0;
				int stop = divisorLast;
				double remainder = dividendDigits[start] * LNXDIV_LNXBASE_SQUARED + (double)dividendDigits[start + 1];
				double divisorValue = divisorDigits[0] * LNXDIV_LNXBASE_SQUARED + (double)divisorDigits[1];
				do
				{
					int digit = ByteCodeHelper.d2i(remainder / divisorValue);
					if (digit != 0)
					{
						index = start + 2;
						divisorIndex = 2;
						while (index <= stop)
						{
							dividendDigits[index] -= digit * divisorDigits[divisorIndex];
							index++;
							divisorIndex++;
						}
					}
					remainder = remainder - digit * divisorValue;
					remainder = remainder * 10000d + dividendDigits[start + 2];
					// An estimate can fall outside one digit's range. A digit of
					// LNXDIV_LNXBASE_SQUARED or more carries into the earlier quotient digits,
					// turning trailing 9999s into 0; a negative digit borrows, turning trailing
					// zeros into 9999.
					if (digit >= LNXDIV_LNXBASE_SQUARED)
					{
						carryIndex = quotientLast;
						while (quotient[carryIndex] == 9999)
						{
							quotient[carryIndex] = 0;
							carryIndex--;
						}
						quotient[carryIndex]++;
						digit -= 10000;
					}
					if (digit < 0)
					{
						carryIndex = quotientLast;
						while (quotient[carryIndex] == 0)
						{
							quotient[carryIndex] = 9999;
							carryIndex--;
						}
						quotient[carryIndex]--;
						digit += LNXDIV_LNXBASE_SQUARED;
					}
					quotientLast++;
					quotient[quotientLast] = digit;
					if (start >= dividendLast)
					{
						// Past the dividend's last digit, division stops once the double remainder
						// is below 0.1 and the rest of the window is zero, so an exact quotient
						// ends early.
						if ((remainder < 0 ? -remainder : remainder) < 0.1)
						{
							index = start + 2;
							while (index <= stop && dividendDigits[index] == 0)
							{
								index++;
							}
							if (index > stop)
							{
								break;
							}
						}
					}
					start++;
					stop++;
				}
				while (quotientLast < 10 + (quotient[0] != 0 ? 1 : 2));
			}

			// A zero first quotient digit is skipped and trailing zero digits are trimmed before
			// the output bytes are counted.
			if (quotient[0] == 0)
			{
				quotientFirst++;
			}
			while (quotient[quotientLast] == 0)
			{
				quotientLast--;
			}

			// digitCount is the number of output mantissa bytes: a first digit below LNXBASE
			// yields one byte, and a last digit with a zero low half yields one. Quotient digits
			// 12 then 3400 give 2*1 + 0 + 0 = 2 bytes, 12 and 34.
			int leadingPair = quotient[quotientFirst] >= LNXBASE ? 1 : 0;
			int trailingHalf = quotient[quotientLast] % LNXBASE == 0 ? 0 : 1;
			int digitCount = 2 * (quotientLast - quotientFirst) + leadingPair + trailingHalf;
			// Above LNXDIGS bytes the quotient is rounded. With a two-byte first digit, ten
			// combined digits are kept and the next digit rounds at 5000; otherwise eleven are
			// kept and the last one is rounded to its high half by adding 50.
			if (digitCount > LNXDIGS)
			{
				if (leadingPair > 0)
				{
					quotientLast = quotientFirst + 9;
					quotient[quotientLast] += quotient[quotientLast + 1] >= 5000 ? 1 : 0;
				}
				else
				{
					quotientLast = quotientFirst + 10;
					quotient[quotientLast] = (quotient[quotientLast] + 50) / LNXBASE * LNXBASE;
				}
				// A carry that reaches LNXDIV_LNXBASE_SQUARED increments the first earlier digit
				// that is not 9999, and quotientLast drops the digits passed over. A carry that
				// reaches quotient[0] makes that digit the leading digit again.
				if (quotient[quotientLast] == LNXDIV_LNXBASE_SQUARED)
				{
					do
					{
						quotientLast--;
					}
					while (quotient[quotientLast] == 9999);
					quotient[quotientLast]++;
				}
				if (quotient[0] != 0)
				{
					quotientFirst = 0;
				}
				while (quotient[quotientLast] == 0)
				{
					quotientLast--;
				}
				leadingPair = quotient[quotientFirst] >= LNXBASE ? 1 : 0;
				trailingHalf = quotient[quotientLast] % LNXBASE == 0 ? 0 : 1;
				digitCount = 2 * (quotientLast - quotientFirst) + leadingPair + trailingHalf;
			}

			// When quotient[0] is zero the leading digit lies one byte lower, so one is
			// subtracted. quotient[0] is read after rounding because a carry can make it non-zero.
			int exponentByte = (dividendExponent & MINUB1MAXVAL) - (divisorExponent & MINUB1MAXVAL) - (quotient[0] != 0 ? 0 : 1) + 193;
			if (exponentByte > MINUB1MAXVAL)
			{
				if (dividendPositive == divisorPositive)
				{
					return NUMBER._makePosInf();
				}
				return NUMBER._makeNegInf();
			}
			if (exponentByte < LNXSGNBT)
			{
				return NUMBER._makeZero();
			}

			// Bytes are filled from the end. A last digit with a zero low half writes only its
			// high half, every other digit writes its low half and then its high half, and a first
			// digit below LNXBASE writes a single byte; every byte is its digit plus one.
			int resultLength = digitCount + 1;
			result = new byte[resultLength];
			int position = digitCount;
			carryIndex = quotientLast;
			if (trailingHalf == 0)
			{
				result[position] = (byte)(quotient[carryIndex] / LNXBASE + 1);
				position--;
				carryIndex--;
			}
			while (position > 1)
			{
				int high = quotient[carryIndex] / LNXBASE;
				int low = quotient[carryIndex] - high * LNXBASE;
				result[position] = (byte)(low + 1);
				position--;
				result[position] = (byte)(high + 1);
				position--;
				carryIndex--;
			}
			if (leadingPair == 0)
			{
				result[position] = (byte)(quotient[carryIndex] + 1);
			}
			result[0] = (byte)exponentByte;

			// A negative quotient takes each mantissa byte as 102 minus the positive byte, a
			// complemented exponent and a trailing 102, within a 21-byte cap. When the cap applies
			// and result is exactly LNXDIGS bytes, the last slot still takes 102; otherwise the
			// last mantissa byte fills that slot.
			if (dividendPositive != divisorPositive)
			{
				resultLength++;
				byte[] negated;
				if (resultLength > LNXDIGS)
				{
					negated = new byte[21];
					resultLength = 21;
				}
				else
				{
					negated = new byte[resultLength];
				}
				negated[0] = (byte)~exponentByte;
				int i = 0;
				for (; i < resultLength - 2; i++)
				{
					negated[i + 1] = (byte)(102 - result[i + 1]);
				}
				if (resultLength <= LNXDIGS)
				{
					negated[resultLength - 1] = 102;
				}
				else if (result.Length == LNXDIGS)
				{
					negated[resultLength - 1] = 102;
				}
				else
				{
					negated[i + 1] = (byte)(102 - result[i + 1]);
				}
				return negated;
			}
			return result;
		}

		/// <summary>
		/// Passes the operand and the fixed code 9 to lnxqtra and returns its result.
		/// </summary>
		[LineNumberTable(1660)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.sql.SQLException"
		})]
		public byte[] lnxexp(byte[] number)
		{
			return lnxqtra(number, 9);
		}
	}
}
