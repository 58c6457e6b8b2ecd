/*
 * Carries one credit request: requester and approver ids with their emails, the company, requested
 * and used amounts as nullable decimals, remarks, status and type.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_Credit_Request
    {
        public int? Approval_By { get; set; }
        public string Approval_Remarks { get; set; }
        public string Approval_Required_Before { get; set; }
        public int? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public bool? IsDeactive { get; set; }
        /// <summary>
        /// RequestBy is text while Request_By is a nullable integer; the two names differ only by
        /// the underscore.
        /// </summary>
        public string RequestBy { get; set; }
        public int? RequestId { get; set; }
        public int? Request_By { get; set; }
        public string Request_By_Email { get; set; }
        public DateTime? Request_On { get; set; }
        public string Request_Remarks { get; set; }
        public int? Request_To { get; set; }
        public string Request_To_Email { get; set; }
        public decimal? Requested_Amount { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public decimal? UsedAmount { get; set; }
    }
}
