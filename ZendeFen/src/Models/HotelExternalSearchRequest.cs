/*
 * Bundles a hotel code, source code, category, numeric search id and currency into one request.
 */
namespace ZendeFen.Models
{
    public class HotelExternalSearchRequest
    {
        public string HotelCode { get; set; }
        public string SourceCode { get; set; }
        public string HotelCategory { get; set; }
        public int SearchId { get; set; }
        public string Currency { get; set; }
    }
}
