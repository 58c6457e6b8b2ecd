/*
 * Stores dates as byte arrays laid out as century+100, year-in-century+100, month and day, with
 * bytes 4 to 6 holding hour, minute and second. It converts them to and from day numbers that
 * start at 1 for 1 January -4712, using Julian rules up to 4 October 1582 and Gregorian rules from
 * 15 October 1582. ldxsto compiles a format model into a byte stream of (code, flags) records with
 * inline literal records. ldxsti checks that stream for repeated or conflicting elements, and
 * ldxstd turns it into a SimpleDateFormat pattern to parse text. ldxadm and ldxads do month and
 * day/second arithmetic in place. All other public methods in this part throw an SQLException on
 * every call.
 */
using System;
using Array = System.Array;
using System.Text;
using java.lang;
using java.sql;
using java.text;
using java.util;
using oracle.core.lmx;

namespace oracle.sql
{
	internal sealed partial class LdxLibThin : java.lang.Object, LdxLib
	{
		private const int LDXFDLSZ = 50;

		/// <summary>
		/// Element codes are written as the first byte of each compiled record. Values from 45 up
		/// are not elements: they mark a literal record whose text length is the code minus 45.
		/// </summary>
		private const byte LDX_CC = 1;

		private const byte LDX_SCC = 2;

		private const byte LDX_I = 3;

		private const byte LDX_Y = 4;

		private const byte LDX_IY = 5;

		private const byte LDX_YY = 6;

		private const byte LDX_IYY = 7;

		private const byte LDX_YYY = 8;

		private const byte LDX_IYYY = 9;

		private const byte LDX_YYYY = 10;

		private const byte LDX_YCYYY = 11;

		private const byte LDX_SYYYY = 12;

		private const byte LDX_SYCYYY = 13;

		private const byte LDX_YEAR = 14;

		private const byte LDX_SYEAR = 15;

		private const byte LDX_Q = 16;

		private const byte LDX_MM = 17;

		private const byte LDX_IW = 18;

		private const byte LDX_WW = 19;

		private const byte LDX_W = 20;

		private const byte LDX_D = 21;

		private const byte LDX_DD = 22;

		private const byte LDX_DDD = 23;

		private const byte LDX_HH24 = 24;

		private const byte LDX_HH = 25;

		private const byte LDX_MI = 26;

		private const byte LDX_SS = 27;

		private const byte LDX_SSSSS = 28;

		private const byte LDX_J = 29;

		private const byte LDX_MONTH = 30;

		private const byte LDX_MON = 31;

		private const byte LDX_DAY = 32;

		private const byte LDX_DY = 33;

		private const byte LDX_AMPM = 34;

		private const byte LDX_A_M_P_M = 35;

		private const byte LDX_BCAD = 36;

		private const byte LDX_B_C_A_D = 37;

		private const byte LDX_RM = 38;

		private const byte LDX_FM = 39;

		private const byte LDX_RR = 40;

		private const byte LDX_RRRR = 41;

		private const byte LDX_FX = 42;

		private const byte LDX_E = 43;

		private const byte LDX_EE = 44;

		private const byte LDX_LIT = 45;

		/// <summary>
		/// These bits go in the second byte of an element record. ldxsto starts every element at
		/// LDX_JUS, adds LDX_CAP or LDX_UPR from the letter case, and adds LDX_NTH/LDX_SPL from a
		/// TH/SP suffix.
		/// </summary>
		private const byte LDX_JUS = 16;

		private const byte LDX_NTH = 1;

		private const byte LDX_SPL = 2;

		private const byte LDX_CAP = 4;

		private const byte LDX_UPR = 8;

		/// <summary>
		/// These values are the second byte of a literal record: quoted text, a run of leading
		/// whitespace, or other punctuation.
		/// </summary>
		private const byte LDX_QUO = 1;

		private const byte LDX_SPA = 2;

		private const byte LDX_PUN = 4;

		/// <summary>
		/// Bit tested in ldxfcdlen: when it is set for an element code, ldxsto does not look for a
		/// TH/SP suffix after that element.
		/// </summary>
		private const byte LDX_ALPHA = 128;

		private const byte LDXFNJUS = 64;

		private const byte LDX_NEG = 32;

		private const byte LDX_COMMA = 16;

		private const byte LDX_LEN = 15;

		private const byte LDXFL_NOT = 0;

		private const byte LDXFL_FLEX = 1;

		private const byte LDXFL_STD = 2;

		private const byte LDXFL_MDONE = 4;

		private const byte LDXFL_YDONE = 8;

		private const byte LDXFL_PUNC = 16;

		private const byte LDXFL_MSEC = 32;

		private const int LDXSBUFFERSIZE = 64;

		private const int LDXWBUFSIZE = 64;

		/// <summary>
		/// These positions match how this class indexes date arrays: 0 century, 1 year, 2 month, 3
		/// day, 4 hour, 5 minute, 6 second.
		/// </summary>
		private const int LDXTCE = 0;

		private const int LDXTYE = 1;

		private const int LDXTMO = 2;

		private const int LDXTDA = 3;

		private const int LDXTHO = 4;

		private const int LDXTMI = 5;

		private const int LDXTSO = 6;

		private const int LDXTSIZ = 7;

		private const int LDX_SUNDAY = 2445029;

		/// <summary>
		/// Set to 9999 and -4712 by the constructor. ldxadm and ldxads check the same bounds with
		/// literal values.
		/// </summary>
		private int LDXPMXYR;

		private int LDXPMNYR;

		/// <summary>
		/// ldxfda holds element spellings in ascending order with a one-char sentinel at the end.
		/// ldxfdc is parallel to it and gives each spelling's element code. ldxfdi maps a letter
		/// offset (A=0) to the first spelling starting with that letter.
		/// </summary>
		private static char[][] ldxfda;

		private static byte[] ldxfdc;

		private static byte[] ldxfcdlen;

		private static int[] ldxfdi;

		private static char[][] ldxfdx;

		private static byte[] ldxfdxc;

		private static byte[] NULLFMT;

		private static byte[] DEFAULT_FORMAT;

		private static string[] ldxpaa;

		private static int[] ldxdom;

		/// <summary>
		/// Groups of element codes of which at most one may appear in a parsed format. ldxsti sums
		/// the counts in each group and rejects any total above 1.
		/// </summary>
		private byte[][] ldxpmxa;

		internal LdxLibThin()
		{
			LDXPMXYR = 9999;
			LDXPMNYR = -4712;
			// Examples: DDD with J, HH with HH24, two year forms, AM with HH24, or a signed year
			// with BC/AD each make a group total reach 2.
			ldxpmxa = new byte[][]
			{
				new byte[] { 23, 29 },
				new byte[] { 4, 6, 8, 10, 12, 11, 13 },
				new byte[] { 25, 24 },
				new byte[] { 34, 35 },
				new byte[] { 36, 37 },
				new byte[] { 30, 31, 17, 38 },
				new byte[] { 32, 33, 21 },
				new byte[] { 34, 35, 24 },
				new byte[] { 12, 13, 36, 37 }
			};
		}

		/// <summary>
		/// Returns the day number used throughout this class. It counts whole days up to the year,
		/// applies the Gregorian correction from 1583, then adds the day of year. Trace for
		/// 2000-01-01: years=6712, 365*6712+6711/4=2451557, correction -10-4+1 gives 2451544, plus
		/// 1 gives 2451545.
		/// </summary>
		private int ldxctj(int year, int month, int day)
		{
			int julian;
			int years;
			if (year != -4712)
			{
				years = year + 4712;
				julian = 365 * years + (years - 1) / 4;
			}
			else
			{
				// Year -4712 has no earlier days, so the count starts at 0 and 1 January becomes
				// day 1.
				julian = 0;
			}
			if (year >= 1583)
			{
				julian = julian - 10 - (year - 1501) / 100 + (year - 1201) / 400;
			}
			julian = julian + ldxcty(year, month, day);
			// Days from 15 October 1582 on drop the 10 skipped calendar days. For example,
			// ldxctj(1582,10,15) = 2298883 + 288 - 10 = 2299161, one more than 4 October.
			if (year == 1582 && (month == 10 && day >= 15 || month >= 11))
			{
				julian = julian + -10;
			}
			return julian;
		}

		private int ldxcty(int year, int month, int day)
		{
			// ldxdom[month] is the number of days before that month in a common year. The extra
			// day applies only from March in a leap year, so 1 March 2000 gives 59+1+1=61.
			return ldxdom[month] + day + ((month < 3 || !ldxisl(year)) ? 0 : 1);
		}

		private int ldxdow(int year, int month, int day, Locale locale)
		{
			Calendar calendar = Calendar.getInstance(locale);
			int julian = ldxctj(year, month, day);
			// The offset is measured from LDX_SUNDAY moved forward by the locale's first day of
			// week. The result is therefore 1 to 7 counted from that first day.
			int offset = julian - (LDX_SUNDAY + (calendar.getFirstDayOfWeek() - 1));
			int dayOfWeek = offset % 7;
			if (dayOfWeek < 0)
			{
				dayOfWeek += 7;
			}
			return dayOfWeek + 1;
		}

		/// <summary>
		/// Splits a day of year into month and day using a 30.55-day month formula. Treating
		/// February as 30 days, by adding 2-leap after it, lets one division give the month. For
		/// day 60 in a common year: 62+91=153, scaled 15300, month 15300/3055-2=3, day 153-152=1,
		/// which is 1 March. Only 366 in a non-leap year is rejected.
		/// </summary>
		private byte[] ldxdyc(int year, int dayOfYear, byte[] date)
		{
			int leap = ldxisl(year) ? 1 : 0;
			if (dayOfYear == 366 && leap == 0)
			{
				throw new SQLException(CoreException.getMessage(9));
			}
			int days = dayOfYear;
			if (dayOfYear > 59 + leap)
			{
				days += 2 - leap;
			}
			days += 91;
			int scaled = days * 100;
			date[3] = (byte)(days - (scaled - scaled % 3055) / 100);
			date[2] = (byte)(scaled / 3055 - 2);
			return date;
		}

		/// <summary>
		/// Any year divisible by 4 is leap up to 1582, except -4712, which ldxctj and ldxjtc treat
		/// as a 365-day year. From 1583 the Gregorian century rule applies.
		/// </summary>
		private bool ldxisl(int year)
		{
			if (year % 4 != 0)
			{
				return false;
			}
			if (year <= 1582)
			{
				return year != -4712;
			}
			return year % 100 != 0 || year % 400 == 0;
		}

		/// <summary>
		/// Reverse of ldxctj. It writes century, year, month and day into the given array and
		/// leaves bytes 4 to 6 untouched.
		/// </summary>
		private byte[] ldxjtc(int julian, byte[] date)
		{
			if (julian < 1)
			{
				throw new SQLException(CoreException.getMessage(10));
			}
			// Days 1 to 365 lie in year -4712, which ldxisl treats as non-leap, so they go
			// straight to ldxdyc with fixed century and year bytes.
			if (julian < 366)
			{
				date[0] = 53;
				date[1] = 28;
				date = ldxdyc(-4712, julian, date);
			}
			else if (julian < 2299161)
			{
				julian += -366;
				int year = -4711 + julian / 1461 * 4;
				julian = julian % 1461;
				int yearInCycle = julian / 365;
				int dayOfYear = julian % 365;
				if (dayOfYear == 0 && yearInCycle == 4)
				{
					dayOfYear = 366;
					yearInCycle = 3;
				}
				else
				{
					dayOfYear++;
				}
				year += yearInCycle;
				date = ldxdyc(year, dayOfYear, date);
				date[0] = (byte)(year / 100 + 100);
				date[1] = (byte)(year % 100 + 100);
			}
			else
			{
				// Gregorian branch: it counts quarter-days from the 1721119 epoch, splits them
				// into 400-year, 4-year and month periods, and numbers months from March. Trace
				// for 2451545: year 19 and 99, day 307, month 10 and day 1, then wrapping gives
				// January 2000, day 1.
				julian = 4 * (julian - 1721119) - 1;
				int year = julian / 146097;
				julian = julian % 146097;
				int day = julian / 4;
				julian = 4 * day + 3;
				day = julian % 1461;
				julian /= 1461;
				day /= 4;
				day++;
				int month = 5 * day - 3;
				day = month % 153;
				month /= 153;
				day /= 5;
				day++;
				year *= 100;
				year += julian;
				// Month indices 0 to 9 are March to December. Indices 10 and 11 are January and
				// February of the following year, hence the year++.
				if (month < 10)
				{
					month += 3;
				}
				else
				{
					month += -9;
					year++;
				}
				date[3] = (byte)day;
				date[2] = (byte)month;
				date[0] = (byte)(year / 100 + 100);
				date[1] = (byte)(year % 100 + 100);
			}
			return date;
		}

		/// <summary>
		/// Validates a compiled format for parsing. It walks the records two bytes at a time and
		/// skips literal text by its encoded length.
		/// </summary>
		private void ldxsti(byte[] format)
		{
			int[] counts = new int[46];
			for (int i = 0; i < format.Length; i += 2)
			{
				int code = (sbyte)format[i];
				if (code < 45)
				{
					// Each element may appear once, except FX and FM, which may repeat. Elements
					// such as CC, SCC, I-years, YEAR, SYEAR, Q, IW, WW and W are refused outright.
					if (code != 42 && code != 39 && counts[code] != 0)
					{
						throw new SQLException(CoreException.getMessage(7));
					}
					counts[code]++;
					switch (code)
					{
					case 1:
					case 2:
					case 3:
					case 5:
					case 7:
					case 9:
					case 14:
					case 15:
					case 16:
					case 18:
					case 19:
					case 20:
					{
						throw new SQLException(CoreException.getMessage(7));
					}
					}
				}
				else
				{
					// Moves past the literal's text bytes. The loop's += 2 then steps over the
					// code and kind bytes.
					i += code - 45;
				}
			}
			for (int group = 0; group < this.ldxpmxa.Length; group++)
			{
				int total = 0;
				for (int member = 0; member < this.ldxpmxa[group].Length; member++)
				{
					total += counts[this.ldxpmxa[group][member]];
				}
				if (total > 1)
				{
					throw new SQLException(CoreException.getMessage(7));
				}
			}
		}

		/// <summary>
		/// Compiles a format model into records. An element becomes (code, flags), and a literal
		/// becomes (45+length, kind, text bytes). For example, "DDth" becomes one record with code
		/// 22 and flags 16|8|1. A null or empty format returns the shared NULLFMT array.
		/// </summary>
		public byte[] ldxsto(string format, string nlsLanguage)
		{
			int position = 0;
			int outLength = 0;
			int code = 0;
			byte[] output = new byte[512];
			int literalKind = 0;
			char[] literal = new char[256];
			if (format == null || string.CompareOrdinal(format, "") == 0)
			{
				return LdxLibThin.NULLFMT;
			}
			int length = format.Length;
			while (position < length)
			{
				// Flags restart at LDX_JUS for each outer pass. Only the FM handling at the bottom
				// of the do loop changes them for the element that follows FM.
				int flags = 16;
				int literalIndex = 0;
				do
				{
					// '|' acts as a separator that produces no output record.
					if (position < length && format[position] == '|')
					{
						position++;
						break;
					}
					int literalLength = 0;
					// Gathers a run of non-alphanumeric characters as one literal. Text between
					// double quotes is copied without the quotes, and the kind is set to quoted.
					while (position < length && !char.IsLetterOrDigit(format[position]))
					{
						if (format[position] == '"')
						{
							literalKind = 1;
							while (position != length && format[++position] != '"')
							{
								literal[literalIndex++] = format[position];
								literalLength++;
							}
							if (format[position] == '"')
							{
								position++;
							}
						}
						else
						{
							literal[literalIndex++] = format[position++];
							literalLength++;
						}
					}
					if (literalLength > 0)
					{
						if (literalLength > 210)
						{
							throw new SQLException(CoreException.getMessage(7));
						}
						// Leading whitespace is emitted as its own space-kind record before the
						// remaining text. A run made only of whitespace produces just that one
						// record.
						if (char.IsWhiteSpace(literal[0]))
						{
							int skipIndex = 0;
							int remaining = literalLength;
							int whitespaceCount = 0;
							while (remaining > 0 && char.IsWhiteSpace(literal[skipIndex]))
							{
								skipIndex++;
								whitespaceCount++;
								remaining--;
							}
							output[outLength++] = (byte)(45 + whitespaceCount);
							output[outLength++] = 2;
							byte[] spaces = Encoding.Default.GetBytes(new string(literal, 0, whitespaceCount));
							Array.Copy(spaces, 0, output, outLength, spaces.Length);
							outLength += spaces.Length;
							literalLength -= whitespaceCount;
							if (literalLength == 0)
							{
								continue;
							}
							literalIndex = skipIndex;
						}
						else
						{
							literalIndex = 0;
						}
						if (literalKind != 1)
						{
							literalKind = 4;
						}
						output[outLength++] = (byte)(45 + literalLength);
						output[outLength++] = (byte)literalKind;
						byte[] literalBytes = Encoding.Default.GetBytes(new string(literal, literalIndex, literalLength));
						Array.Copy(literalBytes, 0, output, outLength, literalBytes.Length);
						outLength += literalBytes.Length;
					}
					else
					{
						if (!char.IsLetterOrDigit(format[position]))
						{
							throw new SQLException(CoreException.getMessage(7));
						}
						int upper = char.ToUpperInvariant(format[position]);
						int letter = upper - 65;
						// Letters with no spelling in ldxfdi, such as G or K, are rejected here.
						if (letter > 25 || LdxLibThin.ldxfdi[letter] == int.MinValue)
						{
							throw new SQLException(CoreException.getMessage(7));
						}
						int best = LDXFDLSZ;
						// Scans every spelling that starts with this letter and keeps the last one
						// that fully matches. Because the table is sorted, this is the longest
						// match: "DDD" matches D, DD and DDD and keeps DDD. The sentinel entry
						// ends the scan after the last spelling.
						for (int entry = LdxLibThin.ldxfdi[letter]; entry < LdxLibThin.ldxfda.Length; entry++)
						{
							int entryLength = LdxLibThin.ldxfda[entry].Length;
							int matched = 0;
							int scan = position;
							while (matched < entryLength && scan < length && char.ToUpperInvariant(format[scan]) == LdxLibThin.ldxfda[entry][matched])
							{
								matched++;
								scan++;
							}
							if (matched == entryLength)
							{
								best = entry;
							}
							if (LdxLibThin.ldxfda[entry + 1][0] != upper)
							{
								break;
							}
						}
						// best starts at LDXFDLSZ, which equals ldxfda.Length, so no match leaves
						// it there and raises the error.
						if (best >= LdxLibThin.ldxfda.Length)
						{
							throw new SQLException(CoreException.getMessage(7));
						}
						// The case of the character after the first letter, skipping one
						// punctuation mark as in "A.m.", chooses LDX_CAP for "Month" or LDX_UPR
						// for "MONTH". A lowercase first letter adds neither flag.
						if (length - position > 1 && char.IsUpper(format[position]))
						{
							char next = !char.IsLetterOrDigit(format[position + 1]) ? format[position + 2] : format[position + 1];
							if (char.IsLower(next))
							{
								flags |= 4;
							}
							else
							{
								flags |= 8;
							}
						}
						position += LdxLibThin.ldxfda[best].Length;
						code = LdxLibThin.ldxfdc[best];
						if ((LdxLibThin.ldxfcdlen[code] & 128) == 0)
						{
							int suffix = -1;
							// Suffix matching keeps the last full match in ldxfdx, so "SPTH" wins
							// over "SP" and both set flag bits 3.
							for (int entry = 0; entry < LdxLibThin.ldxfdx.Length; entry++)
							{
								int entryLength = LdxLibThin.ldxfdx[entry].Length;
								int matched = 0;
								int scan = position;
								while (matched < entryLength && scan < length && char.ToUpperInvariant(format[scan]) == LdxLibThin.ldxfdx[entry][matched])
								{
									matched++;
									scan++;
								}
								if (matched == entryLength)
								{
									suffix = entry;
								}
							}
							if (suffix >= 0 && suffix < LdxLibThin.ldxfdx.Length)
							{
								flags |= LdxLibThin.ldxfdxc[suffix];
								position += LdxLibThin.ldxfdx[suffix].Length;
							}
						}
						if (512 - outLength < 2)
						{
							throw new SQLException(CoreException.getMessage(7));
						}
						output[outLength++] = (byte)code;
						output[outLength++] = (byte)flags;
					}
					// After FM the flags flip LDX_JUS for the next pass, and the do loop repeats
					// so that the following element is compiled with those flags.
					if (code == 39)
					{
						flags = ((flags & 16) == 0) ? 16 : 0;
					}
				}
				while (code == 39);
			}
			byte[] result = new byte[outLength];
			Array.Copy(output, 0, result, 0, result.Length);
			return result;
		}

		/// <summary>
		/// Formats value with the locale's digits. The width check counts a minus sign and, when
		/// grouped, one separator per groupingSize digits. A nonzero minDigits left-pads with the
		/// locale zero digit, for example value 7 with minDigits 2 giving "07". Too many digits for
		/// width or for minDigits throws.
		/// </summary>
		private string lxi42b(int width, long value, int minDigits, bool grouped, Locale locale)
		{
			int useGrouping = grouped ? 1 : 0;
			int groupCount = 0;
			long remaining = value;
			NumberFormat numberFormat = NumberFormat.getInstance(locale);
			DecimalFormat decimalFormat = (DecimalFormat)numberFormat;
			StringBuffer stringBuffer = new StringBuffer();
			int groupingSize = decimalFormat.getGroupingSize();
			char separator = '\0';
			char zeroDigit = decimalFormat.getDecimalFormatSymbols().getZeroDigit();
			int digits = 1;
			while ((remaining /= 10L) != 0L)
			{
				digits++;
			}
			if (value < 0L)
			{
				digits++;
			}
			if (useGrouping != 0)
			{
				digits += (digits - 1) / groupingSize;
			}
			if (useGrouping == 0)
			{
				// numberFormat and decimalFormat are the same object, so this turns grouping off
				// for the format call below.
				numberFormat.setGroupingUsed(false);
			}
			stringBuffer.append(decimalFormat.format(value));
			if (digits > width || minDigits > width || (minDigits != 0 && digits > minDigits))
			{
				throw new SQLException(CoreException.getMessage(3));
			}
			if (useGrouping != 0)
			{
				separator = decimalFormat.getDecimalFormatSymbols().getGroupingSeparator();
			}
			if (minDigits != 0)
			{
				minDigits -= digits;
				while (minDigits-- != 0)
				{
					if (useGrouping != 0 && groupCount++ == groupingSize && minDigits != 0)
					{
						stringBuffer.insert(0, separator);
						groupCount = 1;
						minDigits += -1;
					}
					stringBuffer.insert(0, zeroDigit);
				}
			}
			return stringBuffer.toString();
		}

		static LdxLibThin()
		{
			LdxLibThin.ldxfda = new char[][]
			{
				new char[] { 'A', '.', 'D', '.' },
				new char[] { 'A', '.', 'M', '.' },
				new char[] { 'A', 'D' },
				new char[] { 'A', 'M' },
				new char[] { 'B', '.', 'C', '.' },
				new char[] { 'B', 'C' },
				new char[] { 'C', 'C' },
				new char[] { 'D' },
				new char[] { 'D', 'A', 'Y' },
				new char[] { 'D', 'D' },
				new char[] { 'D', 'D', 'D' },
				new char[] { 'D', 'Y' },
				new char[] { 'E' },
				new char[] { 'E', 'E' },
				new char[] { 'F', 'M' },
				new char[] { 'F', 'X' },
				new char[] { 'H', 'H' },
				new char[] { 'H', 'H', '1', '2' },
				new char[] { 'H', 'H', '2', '4' },
				new char[] { 'I' },
				new char[] { 'I', 'W' },
				new char[] { 'I', 'Y' },
				new char[] { 'I', 'Y', 'Y' },
				new char[] { 'I', 'Y', 'Y', 'Y' },
				new char[] { 'J' },
				new char[] { 'M', 'I' },
				new char[] { 'M', 'M' },
				new char[] { 'M', 'O', 'N' },
				new char[] { 'M', 'O', 'N', 'T', 'H' },
				new char[] { 'P', '.', 'M', '.' },
				new char[] { 'P', 'M' },
				new char[] { 'Q' },
				new char[] { 'R', 'M' },
				new char[] { 'R', 'R' },
				new char[] { 'R', 'R', 'R', 'R' },
				new char[] { 'S', 'C', 'C' },
				new char[] { 'S', 'S' },
				new char[] { 'S', 'S', 'S', 'S', 'S' },
				new char[] { 'S', 'Y', ',', 'Y', 'Y', 'Y' },
				new char[] { 'S', 'Y', 'E', 'A', 'R' },
				new char[] { 'S', 'Y', 'Y', 'Y', 'Y' },
				new char[] { 'W' },
				new char[] { 'W', 'W' },
				new char[] { 'Y' },
				new char[] { 'Y', ',', 'Y', 'Y', 'Y' },
				new char[] { 'Y', 'E', 'A', 'R' },
				new char[] { 'Y', 'Y' },
				new char[] { 'Y', 'Y', 'Y' },
				new char[] { 'Y', 'Y', 'Y', 'Y' },
				new char[1]
			};
			// ldxfdc is indexed like ldxfda. ldxfcdlen is indexed by element code, and this class
			// reads only its 128 bit.
			LdxLibThin.ldxfdc = new byte[]
			{
				37, 35, 36, 34, 37, 36, 1, 21, 32, 22,
				23, 33, 43, 44, 39, 42, 25, 25, 24, 3,
				18, 5, 7, 9, 29, 26, 17, 31, 30, 35,
				34, 16, 38, 40, 41, 2, 27, 28, 13, 15,
				12, 20, 19, 4, 11, 14, 6, 8, 10, 0
			};
			LdxLibThin.ldxfcdlen = new byte[]
			{
				0, 2, 35, 1, 1, 2, 2, 3, 3, 4,
				4, 21, 37, 54, 196, 229, 1, 2, 2, 2,
				1, 1, 2, 3, 2, 2, 2, 2, 5, 7,
				128, 128, 128, 128, 194, 196, 194, 196, 132, 0,
				2, 4, 0, 143, 158, 128, 128
			};
			LdxLibThin.ldxfdi = new int[]
			{
				0, 4, 6, 7, 12, 14, int.MinValue, 16, 19, 24,
				int.MinValue, int.MinValue, 25, int.MinValue, int.MinValue, 29, 31, 32, 35, int.MinValue,
				int.MinValue, int.MinValue, 41, int.MinValue, 43, int.MinValue
			};
			LdxLibThin.ldxfdx = new char[][]
			{
				new char[] { 'S', 'P' },
				new char[] { 'S', 'P', 'T', 'H' },
				new char[] { 'T', 'H' },
				new char[] { 'T', 'H', 'S', 'P' },
				new char[1]
			};
			LdxLibThin.ldxfdxc = new byte[]
			{
				2,
				3,
				1,
				3,
				0
			};
			LdxLibThin.NULLFMT = new byte[]
			{
				0,
				16
			};
			// Compiled in ldxsto's record layout: DD, a one-byte punctuation literal, MON, another
			// one-byte literal, then YYYY, each element with flags 24.
			LdxLibThin.DEFAULT_FORMAT = new byte[]
			{
				22,
				24,
				46,
				4,
				47,
				31,
				24,
				46,
				4,
				47,
				10,
				24
			};
			LdxLibThin.ldxpaa = new string[] { "A.D.", "A.M.", "B.C.", "P.M." };
			// Cumulative days before each month in a common year. Index 1 is January, and index 13
			// is 365, so ldxdom[m+1]-ldxdom[m] gives month m's length.
			LdxLibThin.ldxdom = new int[]
			{
				0, 0, 31, 59, 90, 120, 151, 181, 212, 243,
				273, 304, 334, 365
			};
		}

		/// <summary>
		/// Adds a signed number of months by converting year and month to one month count and
		/// splitting it back. For example, January 2020 minus 1 gives a total of 24240, whose
		/// remainder 0 maps to December 2019.
		/// </summary>
		public byte[] ldxadm(byte[] date, int months)
		{
			int year = (date[0] - 100) * 100 + (date[1] - 100);
			int newYear = year;
			int month = date[2];
			int day = date[3];
			months += date[2] + newYear * 12;
			if (months > 0)
			{
				newYear = months / 12;
				if (newYear > 9999)
				{
					throw new SQLException(CoreException.getMessage(8));
				}
				months = months % 12;
				if (months == 0)
				{
					newYear += -1;
					months = 12;
				}
			}
			else
			{
				// For totals of zero or less, integer division truncates toward zero, so one year
				// is subtracted and 12 added to the remainder. A total of -1 becomes year -1,
				// month 11.
				newYear = months / 12 - 1;
				if (newYear < -4712)
				{
					throw new SQLException(CoreException.getMessage(8));
				}
				months = months % 12 + 12;
			}
			int lastDayOld = (month != 2 || !this.ldxisl(year)) ? (LdxLibThin.ldxdom[month + 1] - LdxLibThin.ldxdom[month]) : 29;
			date[0] = (byte)(newYear / 100 + 100);
			date[1] = (byte)(newYear % 100 + 100);
			date[2] = (byte)months;
			int lastDayNew = (months != 2 || !this.ldxisl(newYear)) ? (LdxLibThin.ldxdom[months + 1] - LdxLibThin.ldxdom[months]) : 29;
			// A day that was the last of its month, or that does not fit the new month, becomes
			// the new month's last day. So 31 January 2021 becomes 28 February, and 28 February
			// 2021 plus one month gives 31 March.
			date[3] = (byte)((day != lastDayOld && day <= lastDayNew) ? day : lastDayNew);
			return date;
		}

		/// <summary>
		/// Adds days and seconds in place. Seconds are combined with the current time of day and
		/// carried into days. For example, 23:00:00 plus 7200 seconds gives 90000, which is one
		/// more day at 01:00:00. A zero seconds argument leaves the time bytes unchanged.
		/// </summary>
		public byte[] ldxads(byte[] date, int days, int seconds)
		{
			if (seconds != 0)
			{
				seconds += (date[4] * 60 + date[5]) * 60 + date[6];
				days += seconds / 86400;
				seconds = seconds % 86400;
				if (seconds < 0)
				{
					seconds += 86400;
					days += -1;
				}
				date[4] = (byte)(seconds / 3600);
				date[5] = (byte)(seconds % 3600 / 60);
				date[6] = (byte)(seconds % 3600 % 60);
			}
			int year = (date[0] - 100) * 100 + (date[1] - 100);
			if (days != 0)
			{
				// Adding through the day number lets ldxjtc handle month lengths, leap years and
				// the 1582 change. Totals below day 1 throw.
				days += this.ldxctj(year, date[2], date[3]);
				if (days < 1)
				{
					throw new SQLException(CoreException.getMessage(8));
				}
				date = this.ldxjtc(days, date);
			}
			year = (date[0] - 100) * 100 + (date[1] - 100);
			if (year > 9999)
			{
				throw new SQLException(CoreException.getMessage(8));
			}
			return date;
		}

		/// <summary>
		/// Throws an SQLException on every call, as do the other methods here whose body is a
		/// single throw.
		/// </summary>
		public int ldxchk(byte[] date)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxdfd(int days, int seconds)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public void ldxdtd(byte[] date, int[] days, int[] seconds)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		/// <summary>
		/// Compiles the text format with ldxsto and passes the result to the overload that takes a
		/// compiled format.
		/// </summary>
		public string ldxdts(byte[] date, string format, string nlsLanguage)
		{
			return this.ldxdts(date, this.ldxsto(format, nlsLanguage), nlsLanguage);
		}

		public byte[] ldxdyf(byte[] date)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public void ldxftd(byte[] date, int[] days, int[] seconds)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxgdt()
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxldd(byte[] date)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxnxd(byte[] date, int weekday)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxrnd(byte[] date, string format)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxsbm(byte[] first, byte[] second)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		/// <summary>
		/// Parses text by compiling and validating the format, then mapping each record to
		/// SimpleDateFormat pattern letters. For example, DD-MON-YYYY becomes "d-MMM-yyyy". The
		/// non-lenient parse result is converted to date bytes through a Timestamp. Elements with
		/// no mapping throw.
		/// </summary>
		public byte[] ldxstd(string dateText, string format, string nlsLanguage)
		{
			char[] pattern = new char[512];
			int position = 0;
			int patternLength = 0;
			ParsePosition parsePosition = new ParsePosition(0);
			SimpleDateFormat simpleDateFormat = new SimpleDateFormat();
			byte[] compiled = this.ldxsto(format, nlsLanguage);
			this.ldxsti(compiled);
			int length = compiled.Length;
			while (position < length)
			{
				int code = (sbyte)compiled[position++];
				int flags = (sbyte)compiled[position++];
				switch (code)
				{
				case 43:
				case 44:
					throw new SQLException(CoreException.getMessage(1));
				case 41:
					throw new SQLException(CoreException.getMessage(1));
				case 40:
					throw new SQLException(CoreException.getMessage(1));
				case 4:
					pattern[patternLength++] = 'y';
					break;
				case 6:
					for (int i = 0; i < 2; i++)
					{
						pattern[patternLength++] = 'y';
					}
					break;
				case 8:
					for (int i = 0; i < 3; i++)
					{
						pattern[patternLength++] = 'y';
					}
					break;
				case 10:
					for (int i = 0; i < 4; i++)
					{
						pattern[patternLength++] = 'y';
					}
					break;
				case 11:
				case 12:
				case 13:
					throw new SQLException(CoreException.getMessage(1));
				case 38:
					throw new SQLException(CoreException.getMessage(1));
				case 17:
					pattern[patternLength++] = 'M';
					pattern[patternLength++] = 'M';
					break;
				case 31:
					for (int i = 0; i < 3; i++)
					{
						pattern[patternLength++] = 'M';
					}
					break;
				case 30:
					for (int i = 0; i < 4; i++)
					{
						pattern[patternLength++] = 'M';
					}
					break;
				case 21:
				case 33:
					pattern[patternLength++] = 'E';
					break;
				case 32:
					for (int i = 0; i < 4; i++)
					{
						pattern[patternLength++] = 'E';
					}
					break;
				case 22:
					pattern[patternLength++] = 'd';
					break;
				case 23:
					pattern[patternLength++] = 'D';
					break;
				case 29:
					throw new SQLException(CoreException.getMessage(1));
				case 25:
					pattern[patternLength++] = 'h';
					break;
				case 24:
					pattern[patternLength++] = 'H';
					break;
				case 26:
					pattern[patternLength++] = 'm';
					break;
				case 27:
					pattern[patternLength++] = 's';
					break;
				case 28:
					throw new SQLException(CoreException.getMessage(1));
				case 34:
				case 35:
					pattern[patternLength++] = 'a';
					break;
				case 36:
				case 37:
					pattern[patternLength++] = 'G';
					break;
				case 39:
				case 42:
					throw new SQLException(CoreException.getMessage(1));
				default:
				{
					int literalLength = code - 45;
					string literal = Encoding.Default.GetString(compiled, position, literalLength);
					// Quoted literals are wrapped in single quotes so SimpleDateFormat takes them
					// as text. Other literals hold only non-alphanumeric characters and are copied
					// as they are.
					if (flags == 1)
					{
						pattern[patternLength++] = '\'';
						Array.Copy(literal.ToCharArray(), 0, pattern, patternLength, literalLength);
						patternLength += literalLength;
						position += literalLength;
						pattern[patternLength++] = '\'';
					}
					else
					{
						Array.Copy(literal.ToCharArray(), 0, pattern, patternLength, literalLength);
						patternLength += literalLength;
						position += literalLength;
					}
					break;
				}
				}
			}
			string patternText = new string(pattern, 0, patternLength);
			simpleDateFormat.applyPattern(patternText);
			simpleDateFormat.setLenient(false);
			// The parse starts at index 0 and returns null on failure, which is reported as an
			// SQLException. The index it stops at is not compared with the text length.
			java.util.Date parsed = simpleDateFormat.parse(dateText, parsePosition);
			if (parsed != null)
			{
				return DATE.toBytes(new Timestamp(parsed.getTime()));
			}
			throw new SQLException(CoreException.getMessage(6));
		}

		public void ldxsub(byte[] first, byte[] second, int[] days, int[] seconds)
		{
			throw new SQLException(CoreException.getMessage(1));
		}

		public byte[] ldxtrn(byte[] date, string format)
		{
			throw new SQLException(CoreException.getMessage(1));
		}
	}
}
