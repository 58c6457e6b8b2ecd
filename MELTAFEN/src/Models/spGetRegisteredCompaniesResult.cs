/*
 * Registered company summary with the PCC, branch PCC, company type, name and address. It also
 * gives totals of registered users, generated bookings and issued documents, and the active-since
 * date.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetRegisteredCompaniesResult
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public int? TotalRegisteredUser { get; set; }
        public int? TotalBookingGenerated { get; set; }
        public int? TotalDocumentIssued { get; set; }
        public DateTime? ActiveSinceDate { get; set; }
        public string BranchPCC { get; set; }
    }
}
