using System;
using System.Text.RegularExpressions;

namespace ObbeMex.Air.Fz
{
    /// <summary>
    /// FlyDubai's shared values: its carrier code, its date and baggage forms, and the settings
    /// lookup of ObbeMex.Shared.
    /// </summary>
    public class Shared : ObbeMex.Shared
    {
        public const string CarrierCode = "FZ";

        /// <summary>The date part only, as the reservation service takes dates.</summary>
        public static DateTime FzDate(DateTime Date)
        {
            return DateTime.SpecifyKind(Date.Date, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// The allowance named in a baggage tax description, e.g. "20 KG BAGGAGE" gives "20kg" and
        /// "1 PC" gives "1pc"; a description naming none gives "".
        /// </summary>
        public static string FzBaggageAllownce(string TaxDesc)
        {
            if (string.IsNullOrEmpty(TaxDesc))
            {
                return "";
            }
            Match m = Regex.Match(TaxDesc, @"(\d+)\s*(KG|PC)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value + m.Groups[2].Value.ToLower() : "";
        }
    }
}
