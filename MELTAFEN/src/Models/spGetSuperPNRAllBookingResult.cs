/*
 * Flat data holder for one booking row. It carries SuperPNR and booking ids, booking and travel
 * dates, customer, branch, service, supplier, PNR and passenger text, and traveller, user and
 * branch ids. It also holds book-only, void, cancel and not-PNR flags and payment-gateway status,
 * track and reservation fields. BookingId is the only non-nullable value property, so it always
 * holds a number, zero when unset; every other value property may be null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetSuperPNRAllBookingResult
    {
        public long? SuperPNR { get; set; }
        public int BookingId { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateOnly { get; set; }
        public string Customer { get; set; }
        public string CustomerBranch { get; set; }
        public string BackOfficeID { get; set; }
        public string ServiceType { get; set; }
        public DateTime? TravelDate { get; set; }
        public string Location { get; set; }
        public string Supplier { get; set; }
        public string PNRNo { get; set; }
        public string Pax { get; set; }
        public int? Travellerid { get; set; }
        public int? UserId { get; set; }
        public int? branchid { get; set; }
        public bool? ISBookOnly { get; set; }
        public bool? IsVoidPNR { get; set; }
        public bool? ISCancelPNR { get; set; }
        public string UserName { get; set; }
        public bool? IsNotPNR { get; set; }
        public int? SearchId { get; set; }
        public string DynamicPackageStatus { get; set; }
        public string AmendmentDisplayName { get; set; }
        public string PG_Status { get; set; }
        public string TrackId { get; set; }
        public string RequestTo { get; set; }
        public string PGReservationID { get; set; }
    }
}
