/*
 * Converts text to byte-array numbers and does small arithmetic on those numbers for the LnxLib
 * interface. lnxfcn checks the input text against a parsed format, one character at a time. It
 * rebuilds the text as a plain sign-digits-point-exponent string and hands it to lnxcpn, or the
 * buffer to lnxqh2n for hex formats. lnxflo, lnxinc and lnxlog work directly on number bytes and
 * lean on the class's truncate, add, subtract, log and divide helpers. No instance state is read
 * or written here; each rejection throws SQLException.
 */
using System;
using Array = System.Array;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.sql;
using java.text;
using oracle.core.lmx;
using oracle.jdbc.driver;
namespace oracle.sql
{
	internal sealed partial class LnxLibThin : java.lang.Object, LnxLib
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			176,
			112,
			99,
			99,
			99,
			99,
			99,
			99,
			99,
			99,
			131,
			99,
			99,
			99,
			99,
			99,
			131,
			99,
			131,
			134,
			144,
			101,
			34,
			208,
			102,
			135,
			135,
			103,
			103,
			103,
			168,
			116,
			201,
			101,
			33,
			240,
			69,
			150,
			101,
			34,
			240,
			69,
			104,
			99,
			135,
			163,
			130,
			102,
			230,
			61,
			242,
			70,
			180,
			200,
			134,
			101,
			34,
			240,
			6,
			229,
			126,
			103,
			195,
			168,
			229,
			159,
			166,
			226,
			160,
			90,
			231,
			159,
			167,
			226,
			160,
			89,
			130,
			101,
			34,
			176,
			246,
			56,
			229,
			74,
			168,
			229,
			159,
			161,
			226,
			160,
			95,
			130,
			234,
			159,
			154,
			226,
			160,
			102,
			97,
			230,
			61,
			229,
			71,
			234,
			159,
			150,
			226,
			160,
			106,
			225,
			54,
			229,
			77,
			168,
			229,
			159,
			150,
			226,
			160,
			106,
			130,
			234,
			159,
			141,
			226,
			160,
			115,
			97,
			230,
			61,
			226,
			71,
			234,
			159,
			137,
			226,
			160,
			119,
			225,
			54,
			226,
			77,
			176,
			229,
			159,
			130,
			226,
			160,
			126,
			130,
			246,
			59,
			226,
			75,
			198,
			134,
			101,
			34,
			240,
			70,
			168,
			229,
			159,
			111,
			226,
			160,
			145,
			130,
			101,
			34,
			208,
			134,
			134,
			101,
			34,
			208,
			200,
			101,
			34,
			240,
			70,
			105,
			131,
			131,
			99,
			131,
			165,
			108,
			104,
			229,
			159,
			81,
			226,
			160,
			175,
			231,
			159,
			85,
			226,
			160,
			171,
			98,
			229,
			159,
			79,
			226,
			160,
			177,
			231,
			159,
			83,
			226,
			160,
			173,
			130,
			118,
			102,
			133,
			135,
			171,
			229,
			159,
			61,
			226,
			160,
			195,
			226,
			70,
			102,
			110,
			133,
			229,
			159,
			50,
			226,
			160,
			206,
			165,
			139,
			101,
			34,
			240,
			72,
			198,
			99,
			226,
			75,
			239,
			78,
			134,
			140,
			101,
			34,
			208,
			198,
			230,
			27,
			235,
			105,
			99,
			99,
			228,
			158,
			245,
			226,
			161,
			11,
			97,
			102,
			102,
			229,
			70,
			101,
			34,
			240,
			69,
			229,
			158,
			241,
			226,
			161,
			15,
			231,
			158,
			242,
			226,
			161,
			14,
			101,
			139,
			137,
			101,
			34,
			176,
			118,
			134,
			101,
			34,
			176,
			229,
			158,
			216,
			226,
			161,
			40,
			231,
			158,
			215,
			226,
			161,
			41,
			130,
			150,
			100,
			130,
			22,
			242,
			69,
			134,
			101,
			34,
			208,
			200,
			101,
			34,
			240,
			159,
			120,
			233,
			160,
			147,
			135,
			102,
			131,
			130,
			111,
			134,
			140,
			101,
			34,
			176,
			134,
			230,
			52,
			235,
			82,
			136,
			101,
			34,
			240,
			70,
			168,
			134,
			101,
			34,
			176,
			229,
			158,
			145,
			226,
			161,
			111,
			231,
			158,
			146,
			226,
			161,
			110,
			130,
			101,
			34,
			176,
			105,
			230,
			50,
			229,
			80,
			168,
			134,
			143,
			101,
			34,
			208,
			227,
			158,
			127,
			226,
			161,
			129,
			225,
			56,
			229,
			76,
			232,
			158,
			122,
			226,
			161,
			134,
			226,
			158,
			122,
			226,
			161,
			134,
			226,
			158,
			123,
			226,
			161,
			133,
			97,
			230,
			48,
			229,
			83,
			168,
			229,
			158,
			121,
			226,
			161,
			135,
			230,
			158,
			115,
			226,
			161,
			141,
			130,
			230,
			59,
			226,
			72,
			168,
			103,
			229,
			158,
			114,
			226,
			161,
			142,
			98,
			228,
			158,
			105,
			226,
			161,
			151,
			130,
			230,
			70,
			134,
			101,
			34,
			240,
			70,
			132,
			133,
			101,
			34,
			240,
			71,
			133,
			101,
			34,
			208,
			134,
			101,
			34,
			240,
			75,
			104,
			140,
			102,
			229,
			158,
			72,
			226,
			161,
			184,
			231,
			158,
			73,
			226,
			161,
			183,
			130,
			101,
			34,
			176,
			230,
			69,
			136,
			203
		})]
		public byte[] lnxfcn(string text, string format, string language)
		{
			// Only a null language or the exact string AMERICAN_AMERICAN is accepted; any other
			// language is rejected before the format is even parsed.
			if (language != null && !java.lang.String.instancehelper_equals(language, "AMERICAN_AMERICAN"))
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(12);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			LnxLibThinFormat lnxLibThinFormat = new LnxLibThinFormat();
			lnxLibThinFormat.parseFormat(format);
			// Forcing LNXNFRDX on makes the integer-part loop always treat ',' as a group
			// separator and '.' as the decimal point.
			lnxLibThinFormat.LNXNFRDX = true;
			// These are snapshots of the parsed format's digit limits; lnxnflhd and lnxnfzld bound
			// the integer digits, lnxnfrhd bounds the fraction digits, and lnxnfsiz is matched
			// against leading blanks.
			int lnxnflhd = lnxLibThinFormat.lnxnflhd;
			int lnxnfrhd = lnxLibThinFormat.lnxnfrhd;
			int lnxnfsiz = lnxLibThinFormat.lnxnfsiz;
			int lnxnfzld = lnxLibThinFormat.lnxnfzld;
			if (lnxLibThinFormat.LNXNFFDA || lnxLibThinFormat.LNXNFFED || lnxLibThinFormat.LNXNFFRN || lnxLibThinFormat.LNXNFFTM)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(5);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			if (lnxLibThinFormat.LNXNFFRC || lnxLibThinFormat.LNXNFFCH || lnxLibThinFormat.LNXNFFCT)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(12);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			char[] chars = java.lang.String.instancehelper_toCharArray(text);
			int pos = 0;
			int last = chars.Length - 1;
			int blanks = 0;
			// Leading blanks are skipped and counted; the count only matters for the all-blank
			// check below.
			while (pos <= last && Character.isSpaceChar(chars[pos]))
			{
				pos++;
				blanks++;
			}
			// With LNXNFFBL, input made only of blanks, exactly as many as lnxnfsiz, yields zero
			// instead of an error.
			if (lnxLibThinFormat.LNXNFFBL && blanks == lnxnfsiz && blanks == chars.Length)
			{
				return NUMBER._makeZero();
			}
			if (pos > last)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(14);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			// digits collects the normalized text for lnxcpn; when the format carries a sign
			// element, slot 0 holds the sign.
			char[] digits = new char[MINUB1MAXVAL];
			int length = 0;
			if (lnxLibThinFormat.LNXNFFSH)
			{
				// With LNXNFFSH the first non-blank character must be an explicit '+' or '-',
				// copied as the sign.
				if (chars[pos] != '-' && chars[pos] != '+')
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				digits[length++] = chars[pos++];
			}
			else if (lnxLibThinFormat.LNXNFFPR)
			{
				// With LNXNFFPR a leading '<' marks a negative value; otherwise '+' is stored
				// without consuming input, so digits[0] later tells whether a closing '>' is
				// expected. For example, "<12>" becomes "-12" and "12" becomes "+12".
				if (chars[pos] == '<')
				{
					digits[length++] = '-';
					pos++;
				}
				else
				{
					digits[length++] = '+';
				}
			}
			else if (lnxLibThinFormat.LNXNFFPT)
			{
				// LNXNFFPT works the same way with '(' and ')'.
				if (chars[pos] == '(')
				{
					digits[length++] = '-';
					pos++;
				}
				else
				{
					digits[length++] = '+';
				}
			}
			else if (!lnxLibThinFormat.LNXNFFMI && !lnxLibThinFormat.LNXNFFST)
			{
				// Without any sign element, only an optional leading '-' is copied; a '+' is not
				// accepted here.
				if (chars[pos] == '-')
				{
					digits[length++] = chars[pos++];
				}
			}
			else
			{
				// For trailing-sign formats slot 0 is reserved now and filled once the trailing
				// sign is read.
				length++;
			}
			if (pos > last)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(14);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			// With LNXNFFDS a '$' must follow the sign, and at least one character must remain
			// after it.
			if (lnxLibThinFormat.LNXNFFDS)
			{
				if (chars[pos] != '$')
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				pos++;
				if (pos > last)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
			}
			else if (lnxLibThinFormat.LNXNFFCH)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(12);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			// groupSizes records, at each ',', the running count of integer digits seen so far;
			// the count is not reset at a separator.
			byte[] groupSizes = new byte[LNXMXOUT];
			int groupIndex = 0;
			int formatGroup = 0;
			int digitCount = 0;
			int afterPoint = 0;
			while (pos <= last)
			{
				// Hex letters count as digits only with LNXNFFHX.
				if (Character.isDigit(chars[pos]) || (lnxLibThinFormat.LNXNFFHX && ((chars[pos] >= 'a' && chars[pos] <= 'f') || (chars[pos] >= 'A' && chars[pos] <= 'F'))))
				{
					digits[length++] = chars[pos++];
					digitCount++;
					continue;
				}
				if (afterPoint == 0)
				{
					if (lnxLibThinFormat.LNXNFRDX)
					{
						if (chars[pos] == ',')
						{
							pos++;
							groupSizes[groupIndex++] = (byte)digitCount;
							continue;
						}
						if (chars[pos] == '.')
						{
							// On reaching '.', the integer digit count must lie between lnxnfzld
							// and lnxnflhd.
							if (digitCount > lnxnflhd || digitCount < lnxnfzld)
							{
								SQLException.__n3f1040d18b54b1c2cd1e4b5e();
								string message = CoreException.getMessage(14);
								Throwable.__n350b49d78442d68bfb57f494();
								throw new SQLException(message);
							}
							// digitCount now holds how many leading integer positions of the
							// format went unused. Each zero-terminated lnxnfgps entry, masked with
							// LNXEXPMX, minus that number must equal the recorded comma count. For
							// example, with lnxnflhd 6, a masked entry of 3 and four digits typed,
							// two positions are unused, so the first ',' must have come after one
							// digit. Entries not above the unused count expect no comma.
							digitCount = lnxnflhd - digitCount;
							groupIndex = 0;
							while ((sbyte)lnxLibThinFormat.lnxnfgps[formatGroup] != 0)
							{
								int groupSize = (sbyte)((sbyte)lnxLibThinFormat.lnxnfgps[formatGroup] & LNXEXPMX);
								if (groupSize > digitCount)
								{
									if ((sbyte)groupSizes[groupIndex] != groupSize - digitCount)
									{
										SQLException.__n3f1040d18b54b1c2cd1e4b5e();
										string message = CoreException.getMessage(14);
										Throwable.__n350b49d78442d68bfb57f494();
										throw new SQLException(message);
									}
									groupIndex++;
								}
								formatGroup++;
							}
							// After the point, digitCount restarts so it counts fraction digits
							// for the lnxnfrhd check.
							digitCount = 0;
							afterPoint = 1;
							digits[length++] = '.';
							pos++;
							continue;
						}
					}
					else
					{
						SQLException.__n3f1040d18b54b1c2cd1e4b5e();
						string message = CoreException.getMessage(12);
						Throwable.__n350b49d78442d68bfb57f494();
						throw new SQLException(message);
					}
				}
				// With LNXNFFSN an 'E' or 'e' starts an exponent; it needs a digit or point before
				// it, an optional sign and at least one digit after it.
				if ((chars[pos] == 'E' || chars[pos] == 'e') && lnxLibThinFormat.LNXNFFSN)
				{
					if (digitCount <= 0 && afterPoint == 0)
					{
						SQLException.__n3f1040d18b54b1c2cd1e4b5e();
						string message = CoreException.getMessage(14);
						Throwable.__n350b49d78442d68bfb57f494();
						throw new SQLException(message);
					}
					digits[length++] = chars[pos++];
					if (pos > last)
					{
						SQLException.__n3f1040d18b54b1c2cd1e4b5e();
						string message = CoreException.getMessage(14);
						Throwable.__n350b49d78442d68bfb57f494();
						throw new SQLException(message);
					}
					if (chars[pos] == '+' || chars[pos] == '-')
					{
						digits[length++] = chars[pos++];
					}
					int exponentStart = pos;
					while (pos <= last && Character.isDigit(chars[pos]))
					{
						digits[length++] = chars[pos++];
					}
					if (exponentStart == pos)
					{
						SQLException.__n3f1040d18b54b1c2cd1e4b5e();
						string message = CoreException.getMessage(14);
						Throwable.__n350b49d78442d68bfb57f494();
						throw new SQLException(message);
					}
					continue;
				}
				if (lnxLibThinFormat.LNXNFFRC)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(12);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				// Any other character ends the scan; trailing sign or bracket handling below must
				// consume it, or the leftover check rejects the input.
				break;
			}
			// When no '.' was seen, the separator positions are checked here against the full
			// integer digit count, using the same rule as at the point.
			if (afterPoint == 0)
			{
				int leading = lnxnflhd - digitCount;
				groupIndex = 0;
				while ((sbyte)lnxLibThinFormat.lnxnfgps[formatGroup] != 0)
				{
					int groupSize = (sbyte)((sbyte)lnxLibThinFormat.lnxnfgps[formatGroup] & LNXEXPMX);
					if (groupSize > leading)
					{
						if ((sbyte)groupSizes[groupIndex] != groupSize - leading)
						{
							SQLException.__n3f1040d18b54b1c2cd1e4b5e();
							string message = CoreException.getMessage(14);
							Throwable.__n350b49d78442d68bfb57f494();
							throw new SQLException(message);
						}
						groupIndex++;
					}
					formatGroup++;
				}
			}
			if (lnxLibThinFormat.LNXNFFCT)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(12);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			// With LNXNFFST a trailing '+' or '-' is mandatory and overwrites the reserved slot 0.
			if (lnxLibThinFormat.LNXNFFST)
			{
				if (pos > last)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				if (chars[pos] != '-' && chars[pos] != '+')
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				digits[0] = chars[pos];
				pos++;
			}
			else if (lnxLibThinFormat.LNXNFFMI)
			{
				if (pos <= last)
				{
					// With LNXNFFMI a trailing '-' makes the value negative and any other trailing
					// character is consumed as positive. When the text has ended, positive is
					// assumed unless LNXNFFIL is set.
					digits[0] = ((chars[pos] != '-') ? '+' : '-');
					pos++;
				}
				else if (!lnxLibThinFormat.LNXNFFIL && pos == chars.Length)
				{
					digits[0] = '+';
				}
				else
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
			}
			else if (lnxLibThinFormat.LNXNFFPR)
			{
				// The closing '>' is consumed only when the opening '<' already set a '-' sign; an
				// unmatched '>' is left and rejected below.
				if (pos < chars.Length && chars[pos] == '>' && digits[0] == '-')
				{
					pos++;
				}
			}
			else if (lnxLibThinFormat.LNXNFFPT && pos < chars.Length && chars[pos] == ')' && digits[0] == '-')
			{
				pos++;
			}
			// Any character still unread means the text did not fit the format.
			if (pos <= last)
			{
				SQLException.__n3f1040d18b54b1c2cd1e4b5e();
				string message = CoreException.getMessage(14);
				Throwable.__n350b49d78442d68bfb57f494();
				throw new SQLException(message);
			}
			if (afterPoint != 0)
			{
				if (digitCount > lnxnfrhd)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
			}
			else
			{
				if (digitCount > lnxnflhd)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				if (digitCount < lnxnfzld)
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
			}
			// With LNXNFF05, when the fraction positions are all filled or the format has no
			// fraction digits, the last character collected must be '0' or '5'. The decrement and
			// increment only peek at it.
			if (lnxLibThinFormat.LNXNFF05 && ((afterPoint != 0 && digitCount == lnxnfrhd) || lnxnfrhd == 0))
			{
				length--;
				if (digits[length] != '0' && digits[length] != '5')
				{
					SQLException.__n3f1040d18b54b1c2cd1e4b5e();
					string message = CoreException.getMessage(14);
					Throwable.__n350b49d78442d68bfb57f494();
					throw new SQLException(message);
				}
				length++;
			}
			if (lnxLibThinFormat.LNXNFFHX)
			{
				// Hex formats convert through lnxqh2n, which receives the whole buffer rather than
				// the counted length.
				return lnxqh2n(digits);
			}
			// The assembled string, such as "-12.5" or "+3E4", is parsed by lnxcpn with the same
			// language.
			return lnxcpn(new string(digits, 0, length), false, 0, false, 0, language);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			166,
			24,
			233,
			70,
			113,
			141
		})]
		public byte[] lnxflo(byte[] number)
		{
			// lnxtru with zero places cuts toward zero. This already floors positive values, while
			// negative values with a fraction end one too high: -2.5 truncates to -2 and then
			// becomes -3 after subtracting lnxqone.
			byte[] truncated = lnxtru(number, 0);
			// Comparing the bytes detects whether truncation dropped anything; whole negative
			// numbers are returned unchanged.
			if (Datum.compareBytes(truncated, number) != 0 && !NUMBER._isPositive(number))
			{
				truncated = lnxsub(truncated, LnxLibThin.lnxqone);
			}
			return truncated;
		}

		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			167,
			4,
			99,
			168,
			106,
			162,
			174,
			239,
			70,
			102,
			198,
			201,
			232,
			69,
			244,
			59,
			229,
			76,
			228,
			69,
			135,
			168,
			165,
			244,
			61,
			226,
			72,
			100,
			103,
			197,
			176,
			231,
			21,
			226,
			115,
			165,
			103,
			130,
			101,
			231,
			61,
			230,
			71,
			228,
			159,
			183,
			226,
			160,
			81,
			101,
			164,
			194,
			104,
			139
		})]
		public byte[] lnxinc(byte[] number)
		{
			int length = number.Length;
			// work is a full-size scratch copy, so digit positions past the input's own length can
			// be written in place.
			byte[] work = new byte[LNXM_NUM];
			ByteCodeHelper.arraycopy_primitive_1(number, 0, work, 0, length);
			int first = 0;
			// The header byte is decoded to its exponent by clearing the top bit and removing a
			// bias of 65; the result is re-encoded when the exponent changes.
			sbyte exponent = (sbyte)(((sbyte)work[0] & -129) - 65);
			if (!NUMBER._isPositive(work) || exponent < 0 || exponent > 18)
			{
				// Negative values, fractions below one and exponents above 18 use general
				// addition.
				return lnxadd(number, lnxqone);
			}
			else
			{
				// index is the mantissa byte holding the units position, one past the header for
				// each exponent step.
				sbyte index = (sbyte)(exponent + 1);
				sbyte lastIndex = (sbyte)(length - 1);
				if (index <= lastIndex)
				{
					// If the units byte is below LNXBASE it just goes up by one and the length
					// stays the same.
					if ((sbyte)work[index] < LNXBASE)
					{
						work[index] = (byte)((sbyte)work[index] + 1);
					}
					else
					{
						// On a carry the header is cleared so the downward scan over LNXBASE bytes
						// has a stopping point; it is rewritten after the scan.
						work[first] = 0;
						do
						{
							index -= 1;
						}
						while ((sbyte)work[index] == LNXBASE);
						// The first byte below LNXBASE takes the carry. The bytes that were at
						// LNXBASE after it are dropped by the shorter length instead of being
						// rewritten.
						if (index > first)
						{
							work[index] = (byte)((sbyte)work[index] + 1);
						}
						else
						{
							// When the carry runs into the header, the exponent grows by one and
							// the result is a single mantissa byte of 2.
							exponent += 1;
							index += 1;
							work[index] = 2;
						}
						work[first] = (byte)(exponent + LNXSGNBT + 64 + 1);
						length = index - first + 1;
					}
				}
				else
				{
					// When the number has no units byte (its mantissa ends above the units
					// position), 2 is stored there and every gap byte between gets 1. For example,
					// exponent 2 and length 2 write bytes 3 and 2 and give length 4.
					work[index] = 2;
					index -= 1;
					while (index > lastIndex)
					{
						work[index] = 1;
						index -= 1;
					}
					length = exponent + 2;
				}
			}
			byte[] result = new byte[length];
			ByteCodeHelper.arraycopy_primitive_1(work, 0, result, 0, length);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			167,
			223,
			200,
			232,
			70,
			172,
			104,
			107,
			235,
			69,
			104,
			104,
			235,
			70
		})]
		public byte[] lnxlog(byte[] number, byte[] logBase)
		{
			// The base is checked as a double only to decide the branch; the log itself is
			// computed on the number bytes.
			double baseValue = NUMBER.toDouble(logBase);
			byte[] result;
			if (baseValue > 0.0)
			{
				// For base 10 the stored ln10 constant is used instead of computing the natural
				// log of the base; other bases use the change-of-base quotient of two lnxln
				// results.
				if (baseValue == 10.0)
				{
					byte[] numberLog = lnxln(number);
					byte[] ln10 = NUMBER.ln10().shareBytes();
					result = lnxdiv(numberLog, ln10);
				}
				else
				{
					byte[] numberLog = lnxln(number);
					byte[] baseLog = lnxln(logBase);
					result = lnxdiv(numberLog, baseLog);
				}
			}
			else
			{
				// A base of zero or below gives negative infinity instead of an error.
				result = NUMBER._makeNegInf();
			}
			return result;
		}
	}
}
