namespace TalviNex.SabreWebservices
{
    /// <summary>The customer's markup of the search (session Markup_New): its type and the adult markup.</summary>
    public class CustomerMarkup
    {
        public decimal? AdultMarkup { get; set; }
        public string MasterMarkupType { get; set; }
    }
}
