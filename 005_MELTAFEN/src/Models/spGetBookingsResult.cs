#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetBookingsResult
    {
        public string GDFRA_Status { get; set; }
        public long? MasterPNRNo { get; set; }
        public string StaxTransactionNo { get; set; }
        public string Transactions { get; set; }
        public string VCCReferenceNo { get; set; }
        public int? VCCRequestMasterId { get; set; }
        public string VisaEmailStatus { get; set; }
        public string BookingDetail { get; set; }
        public string BookingType { get; set; }
        public string Client { get; set; }
        public string DocumentNumber { get; set; }
        public string DropLocation { get; set; }
        public string DropTime { get; set; }
        public string IssuedBy { get; set; }
        public string LPO_Number { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PNRNo { get; set; }
        public string PackageName { get; set; }
        public string PassengerEmail { get; set; }
        public string PassengerPhone { get; set; }
        public string PassportNumber { get; set; }
        public string PaxDetail { get; set; }
        public string PickUPTime { get; set; }
        public string PickupLocation { get; set; }
        public string Provider { get; set; }
        public string Pseudo_citycode { get; set; }
        public string ReportedBy { get; set; }
        public string SearchId { get; set; }
        public string Source { get; set; }
        public string TicketType { get; set; }
        public string TourFlightNo { get; set; }
        public string Tourtype { get; set; }
        public string TransNo { get; set; }
        public string UserName { get; set; }
        public string VerifyBy { get; set; }
        public string supplier { get; set; }
        public string supplierDetails { get; set; }
        public DateTime? Cancel_Before { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? PackageFromDate { get; set; }
        public DateTime? PackageToDate { get; set; }
        public DateTime? ReportedOn { get; set; }
        public DateTime? TravelDate { get; set; }
        public DateTime? VerifyOn { get; set; }
        public decimal? Amount { get; set; }
        public int? PackagePaxQuntity { get; set; }
        public bool? PackageOnRequest { get; set; }
    }
}
