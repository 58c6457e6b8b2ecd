/*
 * Sets a queue number and PCC for a supplier, scoped by the AppliedTo_Type and AppliedTo_List
 * pair, with an active flag and audit fields that include IP addresses.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CustomerWiseQueue
    {
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public bool? IsActive { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string PCC { get; set; }
        public int QueueId { get; set; }
        /// <summary>
        /// QueueNo is a string, while QueueId is the integer key.
        /// </summary>
        public string QueueNo { get; set; }
        public string Supplier { get; set; }
    }
}
