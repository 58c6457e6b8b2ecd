#nullable disable

namespace MELTAFEN.Models
{
    public partial class MasterMarkup
    {
        public string CarrierCode { get; set; }
        public string DepCountry { get; set; }
        public string FlightClass { get; set; }
        public string FromDate { get; set; }
        public bool? Status { get; set; }
        public int? SupplierID { get; set; }
        public string ToDate { get; set; }
        public string TravelMonth { get; set; }
    }
}
