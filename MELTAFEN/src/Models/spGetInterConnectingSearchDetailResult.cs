/*
 * Search detail for a connecting trip, keyed by a nullable SearchId. It holds adult, child and
 * infant counts, origin, destination, departure and arrival codes, the airport and the service.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetInterConnectingSearchDetailResult
    {
        public int? Adult { get; set; }
        public int? Child { get; set; }
        public int? Infant { get; set; }
        public string MG_Airport { get; set; }
        public string MG_ArrivalCode { get; set; }
        public string MG_DeptCode { get; set; }
        public string MG_Destination { get; set; }
        public string MG_Origin { get; set; }
        public string MG_Service { get; set; }
        public int? SearchId { get; set; }
    }
}
