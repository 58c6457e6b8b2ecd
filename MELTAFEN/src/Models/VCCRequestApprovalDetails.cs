/*
 * Records one approval step on a card request. It links VCCRequestId to the requesting user and
 * the reported-to user, with a status and remark. ApprovalId and VCCRequestId are its only
 * non-nullable ids.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VCCRequestApprovalDetails
    {
        public int ApprovalId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Remark { get; set; }
        public int? ReportedToId { get; set; }
        public string RequestStatus { get; set; }
        public int? UserRequestId { get; set; }
        public int VCCRequestId { get; set; }
    }
}
