/*
 * Holds one markup rule: price text and value, carrier, departure country, flight class, supplier,
 * travel month, dates and status.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class MasterMarkup
    {
        public int MarkupID { get; set; }
        public int? AddCorpID { get; set; }
        public string other_AddCorpIds { get; set; }
        public string MarkUpPrice { get; set; }
        public decimal? MarkUpValue { get; set; }
        public string CarrierCode { get; set; }
        public string DepCountry { get; set; }
        public string FlightClass { get; set; }
        /// <summary>
        /// FromDate and ToDate are text, so the class enforces no date format and no order between
        /// them.
        /// </summary>
        public string FromDate { get; set; }
        public bool? Status { get; set; }
        public int? SupplierID { get; set; }
        public string ToDate { get; set; }
        public int? TravelMonth { get; set; }
    }
}
