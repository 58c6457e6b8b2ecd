using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    /// <summary>
    /// A fare amount of a price quote (null when the supplier gave none), with its amounts in
    /// other currencies. Read as a number it is its amount, 0 when there is none.
    /// </summary>
    public class FareAmount
    {
        public decimal? Amount { get; set; }
        public List<OtherCurrencyAmount> OtherCurrency { get; set; }

        public static implicit operator decimal(FareAmount fare)
        {
            return fare?.Amount ?? 0;
        }

        public class OtherCurrencyAmount
        {
            public string CurParam { get; set; }
            public decimal? Amount { get; set; }
            public decimal? TaxTotal { get; set; }
        }
    }
}
