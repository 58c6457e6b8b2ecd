using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Adds no members; every column comes from spGetCurrencyRateByIdResult.
    /// </summary>
    public class spGetCurrencyRateById_Result : spGetCurrencyRateByIdResult
    {
        public string Currency { get; set; }
        public string DecimalDigit { get; set; }
        public decimal? Rate { get; set; }
    }
}
