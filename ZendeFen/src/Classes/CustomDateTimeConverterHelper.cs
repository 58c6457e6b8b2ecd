/*
 * Parses a date string by trying exact formats in order and returns the first match, or null when
 * none fits. A second helper tests whether a type is Nullable<T>. When the caller passes no
 * formats, the invariant culture's standard patterns are tried before the extra patterns listed
 * here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZendeFen.Classes
{
    public class CustomDateTimeConverterHelper
    {
        public static DateTime? ParseDateTime(string dateToParse, string[] formats = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.None)
        {
            var cultureInfo = new DateTimeFormatInfo();
            var suppFormats = new[]
            {
                    "yyyy-MM-ddTHH-mm-ss",
                    "yyyy-MM-dd-HH-mm-ss",
                    "yyyy-MM-dd-HH-mm",
                    "yyyy-MM-dd HH:mm",
                    "yyyy-MM-dd HH:mm:ss",
                    "yyyy-MM-dd",
                    "yyyy-M-dd",
                    "MM-dd-yyyy",
                    "yyyy-MM-ddTHH:mm:ss",
                    "yyyy-MM-ddThh:mm:ss",
                    "yyyy-MM-ddTHH:mm:ssZ",
                    "yyyy-MM-ddThh:mm:ssZ",

                    "yyyy-M-ddTHH:mm:ss",
                    "yyyy-M-ddThh:mm:ss",
                    "yyyy-M-ddTHH:mm:ssZ",
                    "yyyy-M-ddThh:mm:ssZ",
                    "yyyy-MM-dd hh:mm",
                    "yyyy-MM-dd hh:mm:ss",
                    "yyyy-M-dd HH:mm",
                    "yyyy-M-dd hh:mm",
                    "YYYY-MM-DDThh:mm:ss.fffZ",
                    "YYYY-MM-DDTHH:mm:ss.fffZ",
                    "yyyy-MM-ddTHH:mm:ss.fffZ"                                        
                };
            // A DateTimeFormatInfo built with no arguments is culture-independent, so these are
            // the invariant patterns.
            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
            var allDateTimeFormats = dateTimeFormatInfo.GetAllDateTimePatterns().ToList();
            allDateTimeFormats.AddRange(suppFormats.ToList());
            var allformats = allDateTimeFormats.ToArray();
            // Caller formats replace the whole list rather than adding to it.
            if (formats == null || !formats.Any()) formats = allformats;

            foreach (var format in formats)
            {
                DateTime result;
                // Patterns ending in Z are first tried with AssumeUniversal, which ignores the
                // caller's styles and converts the parsed UTC value to local time. If that fails,
                // the same pattern is tried again with the caller's styles.
                if (format.EndsWith("Z") && DateTime.TryParseExact(dateToParse, format, provider, DateTimeStyles.AssumeUniversal, out result))
                {
                    return result;
                }
                if (DateTime.TryParseExact(dateToParse, format, provider, styles, out result))
                {
                    return result;
                }
            }
            // Null input also ends here, since TryParseExact returns false for it.
            return null;
        }

        public static bool IsNullableType(Type type)
        {
            // True only for constructed Nullable<T> types such as int?, while string or int give
            // false.
            return type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }
    }
}
