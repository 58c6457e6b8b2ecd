using System;
using System.Globalization;
using System.Linq;

namespace ZendeFen.Classes
{
    /// <summary>
    /// Reads a passport from the OCR text of its pages: the two 44-character lines of the
    /// machine-readable zone (ICAO 9303 TD3: type, issuing state, names; number, nationality,
    /// birth date, sex, expiry, personal number, each number with its check digit), and the
    /// labelled fields printed on the front and back pages (the line after the label).
    /// </summary>
    public static class MrzParser
    {
        /// <summary>The lines from the "P&lt;" line on; the first two are the zone.</summary>
        public static MrzResult Parse(string[] Lines)
        {
            return ParseTwoLines(Lines[0], Lines[1]);
        }

        public static MrzResult ParseTwoLines(string Line1, string Line2)
        {
            string line1 = Clean(Line1), line2 = Clean(Line2);
            MrzResult result = new MrzResult();
            result.DocumentType = line1.Substring(0, 2).TrimEnd('<');
            result.IssuingCountry = line1.Substring(2, 3).Replace("<", "");
            string[] names = line1.Substring(5).Split(new[] { "<<" }, 2, StringSplitOptions.None);
            result.Surname = names[0].Replace('<', ' ').Trim();
            result.GivenNames = names.Length > 1 ? names[1].Replace('<', ' ').Trim() : "";
            result.PassportNumber = line2.Substring(0, 9).Replace("<", "");
            result.Nationality = line2.Substring(10, 3).Replace("<", "");
            result.DateOfBirth = Date(line2.Substring(13, 6), false);
            result.Gender = line2.Substring(20, 1).Replace("<", "");
            result.ExpiryDate = Date(line2.Substring(21, 6), true);
            result.PersonalNumber = line2.Substring(28, 14).Replace("<", "");
            result.IsValid = CheckDigit(line2.Substring(0, 9)) == line2[9] && CheckDigit(line2.Substring(13, 6)) == line2[19] && CheckDigit(line2.Substring(21, 6)) == line2[27];
            return result;
        }

        /// <summary>The printed fields of the data page, added to what the zone gave.</summary>
        public static MrzResult ParseFrontPage(string Text, MrzResult Mrz)
        {
            MrzResult result = Mrz ?? new MrzResult();
            string[] lines = Lines(Text);
            result.PlaceOfBirth = ValueAfter(lines, "Place of Birth") ?? result.PlaceOfBirth;
            result.PlaceOfIssue = ValueAfter(lines, "Place of Issue") ?? result.PlaceOfIssue;
            result.DateOfIssue = ValueAfter(lines, "Date of Issue") ?? result.DateOfIssue;
            return result;
        }

        /// <summary>The family and address fields of the last page.</summary>
        public static MrzResult ParseBackPage(string Text)
        {
            string[] lines = Lines(Text);
            return new MrzResult
            {
                FatherName = ValueAfter(lines, "Father"),
                MotherName = ValueAfter(lines, "Mother"),
                SpouseName = ValueAfter(lines, "Spouse"),
                Address = ValueAfter(lines, "Address")
            };
        }

        /// <summary>Spaces dropped (OCR splits the zone), upper case, filled out to 44 with '&lt;'.</summary>
        private static string Clean(string Line)
        {
            return Line.Replace(" ", "").Replace('«', '<').Trim().ToUpperInvariant().PadRight(44, '<');
        }

        /// <summary>ICAO 9303: digits count as themselves, A-Z as 10-35, '&lt;' as 0, weighted 7, 3, 1; the sum modulo 10.</summary>
        private static char CheckDigit(string Field)
        {
            int[] weights = { 7, 3, 1 };
            int sum = 0;
            for (int i = 0; i < Field.Length; i++)
            {
                char c = Field[i];
                int value = char.IsDigit(c) ? c - '0' : (c >= 'A' && c <= 'Z') ? c - 'A' + 10 : 0;
                sum += value * weights[i % 3];
            }
            return (char)('0' + sum % 10);
        }

        /// <summary>YYMMDD as yyyy-MM-dd: an expiry is in this century; a birth year after this year's is in the last one.</summary>
        private static string Date(string Yymmdd, bool IsExpiry)
        {
            if (!DateTime.TryParseExact(Yymmdd, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
            {
                return "";
            }
            int year = 2000 + date.Year % 100;
            if (!IsExpiry && year > DateTime.Today.Year)
            {
                year -= 100;
            }
            return new DateTime(year, date.Month, date.Day).ToString("yyyy-MM-dd");
        }

        private static string[] Lines(string Text)
        {
            return Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        }

        private static string ValueAfter(string[] Lines, string Label)
        {
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].IndexOf(Label, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return i + 1 < Lines.Length ? Lines[i + 1] : "";
                }
            }
            return null;
        }
    }
}
