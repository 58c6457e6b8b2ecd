using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// The search the booking pages run under (session SEARCH_REQUEST): its token keys the cached
    /// request, offers and bags of the search.
    /// </summary>
    public class SearchReq
    {
        public string token { get; set; }
        public string searchType { get; set; }
        public bool? IsMultipleSupplier { get; set; }
        public bool? NoMarkup { get; set; }
        public bool IsOldRequest { get; set; }
    }
}
