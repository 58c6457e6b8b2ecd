namespace ZendeFen.Models
{
    /// <summary>The currency pair of an exchange-rate request.</summary>
    public class CurrencyConversionRequestModel
    {
        public string FromCurrency { get; set; }
        public string ToCurrency { get; set; }
    }
}
