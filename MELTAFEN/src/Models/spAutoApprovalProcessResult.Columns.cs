/*
 * Auto-approval result for each booking: the action id, whether to email the requester, and the
 * next approval id as text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spAutoApprovalProcessResult
    {
        public int BookingId { get; set; }
        public string BookingType { get; set; }
        public short? AutoActionId { get; set; }
        public bool? AutoEmailtoRequester { get; set; }
        public string NextApprovalId { get; set; }
        public string RequesterEmail { get; set; }
    }
}
