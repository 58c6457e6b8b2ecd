/*
 * A currency code with its rate and its decimal digits, the digits held as text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetCurrencyRateByIdResult
    {
        public string Currency { get; set; }
        public string DecimalDigit { get; set; }
        public decimal? Rate { get; set; }
    }
}
