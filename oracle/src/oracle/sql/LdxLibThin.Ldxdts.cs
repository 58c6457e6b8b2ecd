/*
 * Turns a compiled date format into a SimpleDateFormat pattern and formats the DATE bytes with it.
 */
using java.sql;
using java.text;
using oracle.core.lmx;

namespace oracle.sql
{
	internal sealed partial class LdxLibThin : java.lang.Object, LdxLib
	{
		/// <summary>
		/// Formats a date by a compiled format (from ldxsto): the tokens become a SimpleDateFormat
		/// pattern the way ldxstd builds one for parsing; tokens with no pattern letter throw.
		/// </summary>
		public string ldxdts(byte[] date, byte[] format, string nlsLanguage)
		{
			System.Text.StringBuilder pattern = new System.Text.StringBuilder();
			int position = 0;
			while (position < format.Length)
			{
				// The format is a run of (code, flags) byte pairs read as signed, so a byte above
				// 127 becomes negative and lands in the throwing branch; format must hold whole
				// pairs.
				int code = (sbyte)format[position++];
				int flags = (sbyte)format[position++];
				string letters;
				switch (code)
				{
				case 4: letters = "y"; break;
				case 6: letters = "yy"; break;
				case 8: letters = "yyy"; break;
				case 10: letters = "yyyy"; break;
				case 17: letters = "MM"; break;
				case 31: letters = "MMM"; break;
				case 30: letters = "MMMM"; break;
				case 21:
				case 33: letters = "E"; break;
				case 32: letters = "EEEE"; break;
				case 22: letters = "d"; break;
				case 23: letters = "D"; break;
				case 25: letters = "h"; break;
				case 24: letters = "H"; break;
				case 26: letters = "m"; break;
				case 27: letters = "s"; break;
				case 34:
				case 35: letters = "a"; break;
				case 36:
				case 37: letters = "G"; break;
				default:
					// Codes 45 and above introduce literal text of code - 45 bytes: {47, 1, b1,
					// b2} yields the two bytes decoded with the platform default encoding and,
					// because flags is 1, wrapped in single quotes so SimpleDateFormat copies them
					// unchanged. Other codes below 45 throw.
					if (code < 45)
						throw new SQLException(CoreException.getMessage(1));
					string literal = System.Text.Encoding.Default.GetString(format, position, code - 45);
					position += code - 45;
					letters = flags == 1 ? "'" + literal + "'" : literal;
					break;
				}
				pattern.Append(letters);
			}
			// The pattern is built in full before formatting, so an unsupported code throws before
			// any output is made.
			return new SimpleDateFormat(pattern.ToString()).format(DATE.toTimestamp(date));
		}
	}
}
