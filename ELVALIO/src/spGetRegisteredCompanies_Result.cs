/*
 * One row of spGetRegisteredCompanies: a company's identity, address, and counts of users,
 * bookings and issued documents. The counts are nullable ints, so a NULL total reads as null, not
 * 0.
 */
using System;

namespace ELVALIO
{
    public partial class spGetRegisteredCompanies_Result
    {
        public string PCC { get; set; }
        public string CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public Nullable<int> TotalRegisteredUser { get; set; }
        public Nullable<int> TotalBookingGenerated { get; set; }
        public Nullable<int> TotalDocumentIssued { get; set; }
        public Nullable<System.DateTime> ActiveSinceDate { get; set; }
        public string BranchPCC { get; set; }
    }
}
