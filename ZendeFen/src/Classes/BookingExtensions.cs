using System;
using System.Globalization;
using TalviNex;

namespace ZendeFen.Classes
{
    /// <summary>Text helpers of the booking pages: invariant numbers, dates and the card UI key.</summary>
    public static class BookingExtensions
    {
        /// <summary>The value as text in the invariant culture (a number with a point, an enum by name).</summary>
        public static string ToStringInvariant(this IFormattable value)
        {
            return value.ToString(null, CultureInfo.InvariantCulture);
        }

        /// <summary>The date in the text: dd-MM-yyyy, dd/MM/yyyy or any invariant date-time form.</summary>
        public static DateTime ToDate(this string value)
        {
            DateTime date;
            if (DateTime.TryParseExact(value, new[] { "dd-MM-yyyy", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One part of a card UI key "key|width|height|allow iframes", with the image size and
        /// iframe flag it carries (0 and "" where missing).
        /// </summary>
        public static string GetPaymentParam(this string value, PaymentParameters parameter, out int width, out int height, out string allowIframes)
        {
            string[] parts = (value ?? "").Split('|');
            int.TryParse(parts.Length > 1 ? parts[1] : "", out width);
            int.TryParse(parts.Length > 2 ? parts[2] : "", out height);
            allowIframes = parts.Length > 3 ? parts[3] : "";
            int index = (int)parameter;
            return index < parts.Length ? parts[index] : "";
        }
    }
}
