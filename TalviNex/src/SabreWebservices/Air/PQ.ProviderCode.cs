namespace TalviNex.SabreWebservices.Air
{
    public partial class PQ
    {
        /// <summary>The provider code of the quote's fare (e.g. 1G, ACH).</summary>
        public string ProviderCode { get; set; }
    }
}
