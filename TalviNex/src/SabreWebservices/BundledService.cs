namespace TalviNex.SabreWebservices
{
    /// <summary>A bundled service and whether it is priced in several currencies.</summary>
    public class BundledService
    {
        public string MultiCurrencyPrices { get; set; }
    }
}
