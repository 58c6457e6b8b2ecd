/*
 * Describes one branch: name, contact, address and logo details, reservation-system office and
 * queue codes, supplier override and follow-up emails, and approver settings, together with the
 * Corporate and SubAgency records linked to it. The constructor starts both collections as empty
 * HashSets, so they can be added to or enumerated at once.
 */
using System.Collections.Generic;

#nullable disable

namespace MELTAFEN.Models
{
    public class BranchMaster
    {
        public BranchMaster()
        {
            Corporate = new HashSet<Corporate>();
            SubAgency = new HashSet<SubAgency>();
        }

        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string Pcc { get; set; }
        public string QueueNo { get; set; }
        public string EmailId { get; set; }
        public string FlightSupplierOverrideEmail { get; set; }
        public string HotelSupplierOverrideEmail { get; set; }
        public string InsuranceSupplierOverrideEmail { get; set; }
        /// <summary>
        /// Holds a number rather than an address, unlike the email fields around it.
        /// </summary>
        public int? AccountsReportingUser { get; set; }
        public string FollowupEmail { get; set; }
        public string PrinterNo { get; set; }
        public string CategoryNo { get; set; }
        public string Amadeus_OfficeId { get; set; }
        public string Countrycode { get; set; }
        public string TravelportPcc { get; set; }
        public string TravelportQueueNo { get; set; }
        public string AmadeusQueueNo { get; set; }
        public string BackOfficeBranchCode { get; set; }
        public string ContactNo { get; set; }
        public string WhatsAppNo { get; set; }
        public string Logo { get; set; }
        public string BranchAddress { get; set; }
        /// <summary>
        /// Approvers are plain strings at two levels each; nothing here orders them or checks that
        /// they are filled.
        /// </summary>
        public string VCCApproverLevel1 { get; set; }
        public string VCCApproverLevel2 { get; set; }
        public string CRApproverLevel1 { get; set; }
        public string CRApproverLevel2 { get; set; }
        public string WABANumbar { get; set; }

        public virtual ICollection<Corporate> Corporate { get; set; }
        public virtual ICollection<SubAgency> SubAgency { get; set; }
    }
}
