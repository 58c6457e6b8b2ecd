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
        /// The amount in the text (invariant culture); its Amount is null when the text holds no number.
        /// </summary>
        public static Air.FareAmount GetFare(string value)
        {
            decimal amount;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                return new Air.FareAmount { Amount = amount };
            }
            return new Air.FareAmount();
        }
    }
}
