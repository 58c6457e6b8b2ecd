using System;

namespace ZentaVik
{
    /// <summary>
    /// The .ToInt() and .ToDecimal() the callers use on ids held as text or as nullable numbers.
    /// </summary>
    public static class NumberExtensions
    {
        /// <summary>
        /// The text as an int (Convert.ToInt32: null gives 0, text that is no number throws).
        /// </summary>
        public static int ToInt(this string value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The value, or 0 when there is none.
        /// </summary>
        public static int ToInt(this int? value)
        {
            return value ?? 0;
        }

        /// <summary>
        /// The text as a decimal (Convert.ToDecimal: null gives 0, text that is no number throws).
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            return Convert.ToDecimal(value);
        }
    }
}
