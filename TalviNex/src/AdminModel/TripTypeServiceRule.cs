/*
 * Plain holder for a trip type rule: id, active flag, trip type, applied-to type, LPO and direct
 * issue flags, corporate, approval process and reporting-to person.
 */
using System;

namespace TalviNex.AdminModel
{
    public class TripTypeServiceRule
    {
        public int ServiceRuleId { get; set; }
        public bool? IsActive { get; set; }
        public string TripType { get; set; }
        public string AppliedTo_Type { get; set; }
        public bool? AllowLPO { get; set; }
        public bool? AllowDirectIssue { get; set; }
        public int? CorporateId { get; set; }
        /// <summary>
        /// ApprovalProcessId and ReportingTo are non-nullable, so unset values read as 0.
        /// </summary>
        public int ApprovalProcessId { get; set; }
        public string ReportingToName { get; set; }
        public int ReportingTo { get; set; }
    }
}
