using System;
using System.Globalization;

namespace ZentaVik
{
    public static partial class Utility
    {
        /// <summary>
        /// Date and duration helpers; durations read as "2h 35m".
        /// </summary>
        public static class DateTimeUtil
        {
            public static string TimeDiffrence(DateTime from, DateTime to)
            {
                TimeSpan span = to - from;
                return TimeDiffrenceInString(0, (int)span.TotalMinutes, "");
            }

            /// <summary>
            /// hours and minutes (minutes may pass 59) as "Xh Ym"; separator goes between the parts
            /// when given, else a space.
            /// </summary>
            public static string TimeDiffrenceInString(int hours, int minutes, string separator = "")
            {
                int total = hours * 60 + minutes;
                return (total / 60) + "h" + (string.IsNullOrEmpty(separator) ? " " : separator) + (total % 60) + "m";
            }

            public static string TimeDiffrenceInStringBFM(int hours, int minutes, string separator)
            {
                return TimeDiffrenceInString(hours, minutes, separator);
            }

            /// <summary>
            /// Total minutes of hours, minutes and a text number of further minutes.
            /// </summary>
            public static int TimeInMin(int hours, int minutes, string moreMinutes = "")
            {
                int extra;
                int.TryParse(moreMinutes, out extra);
                return hours * 60 + minutes + extra;
            }

            public static int TimeInMins(DateTime from, DateTime to)
            {
                return (int)(to - from).TotalMinutes;
            }

            /// <summary>
            /// Whole years from earlier to later, as an age is counted.
            /// </summary>
            public static int YearsDifference(DateTime later, DateTime earlier)
            {
                int years = later.Year - earlier.Year;
                if (later.Month < earlier.Month || (later.Month == earlier.Month && later.Day < earlier.Day))
                {
                    years--;
                }
                return years;
            }

            public static int DaysDiffrence(DateTime from, DateTime to)
            {
                return (to.Date - from.Date).Days;
            }

            public static string GetDateTime(DateTime value)
            {
                return value.ToString("dd-MMM-yyyy HH:mm", CultureInfo.InvariantCulture);
            }

            public static DateTime GetCurrentDate()
            {
                return DateTime.Now.Date;
            }

            /// <summary>
            /// The date an empty SQL Server date column reads as.
            /// </summary>
            public static DateTime NullDateTime()
            {
                return new DateTime(1900, 1, 1);
            }
        }
    }
}
