/*
 * Carries the same quotation members as vw_QuotationMaster, with identical names and types, plus a
 * non-nullable Department id and a DepartmentName string. The two classes share no base type or
 * interface, so moving data between them means copying each property, by hand or by name-based
 * mapping. Department reads 0 when never assigned, while DepartmentName reads null.
 */
using System;
namespace MELTAFEN.Models
{
    public class vw_QuotationMaster_CBR
    {
        public int QutationId { get; set; }

        public string QutationNo { get; set; }


        public int? CorporateId { get; set; }

        public int? SubAgencyId { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string LeadSource { get; set; }

        public string LeadPaxEmail { get; set; }

        public string LeadPaxName { get; set; }

        public string LeadPaxPhone { get; set; }

        public string CCEmails { get; set; }

        public string LostReason { get; set; }

        public string LostTo { get; set; }

        public string ContactNo { get; set; }

        public string ContactEmail { get; set; }

        /// <summary>
        /// TotalPrice is decimal? here as well, so null must be handled before any arithmetic.
        /// </summary>
        public decimal? TotalPrice { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string ModifyBy { get; set; }

        public DateTime? ModifyOn { get; set; }

        public int CorporateLangId { get; set; }

        public string CompanyName { get; set; }

        public int? SubAgencyLangId { get; set; }

        public string AgencyName { get; set; }

        public int UserId { get; set; }

        public short? UserTypeId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string DisplayName { get; set; }

        public int? ReportingTo { get; set; }

        public int? Branchid { get; set; }

        public int? LeadPaxUserId { get; set; }

        public string Status { get; set; }

        public string QuotationStatusValue { get; set; }

        public int? QuotationStatusId { get; set; }

        public string SegmentList { get; set; }

        public string TravelDateList { get; set; }

        public int? CorporateFollowUpUserId { get; set; }

        /// <summary>
        /// Department is int rather than int?, so a row without a department cannot be told apart
        /// from department 0.
        /// </summary>
        public int Department { get; set; }

        public string DepartmentName { get; set; }

    }
}
