using System;
using System.Globalization;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// Reads fare amounts that supplier responses carry as text.
    /// </summary>
    public static class AHelper
    {
        /// <summary>
        /// The amount in the text (invariant culture), or null when the text holds no number.
        /// </summary>
        public static decimal? GetFare(string value)
        {
            decimal amount;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                return amount;
            }
            return null;
        }
    }
}
