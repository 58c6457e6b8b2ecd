using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>One product's search response of a compare (flight, or flight with other products).</summary>
    public class SearchResponse
    {
        public ProductType Product { get; set; }
        public string Response { get; set; }
    }
}
