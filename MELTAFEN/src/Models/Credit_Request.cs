/*
 * Tracks a request sent from one user (Request_By) to another (Request_To): when and why it was
 * sent, the amount and status, approval details, viewed flags for each side, and corporate, sub
 * agency and help desk links.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Credit_Request
    {
        public int? Approval_By { get; set; }
        public DateTime? Approval_On { get; set; }
        public string Approval_Remarks { get; set; }
        public DateTime? Approval_Required_Before { get; set; }
        public int? CorporateId { get; set; }
        public int? HelpDeskId { get; set; }
        public bool? IsDeactive { get; set; }
        public bool? IsViewed_Request_By { get; set; }
        public bool? IsViewed_Request_To { get; set; }
        public int RequestId { get; set; }
        /// <summary>
        /// Request_By and Request_To are non-nullable ints, so an unset value reads as 0, while
        /// Approval_By is nullable.
        /// </summary>
        public int Request_By { get; set; }
        public DateTime? Request_On { get; set; }
        public string Request_Remarks { get; set; }
        public int Request_To { get; set; }
        public decimal? Requested_Amount { get; set; }
        public string Status { get; set; }
        public int? SubagencyId { get; set; }
    }
}
