/*
 * This part of the partial DynamicUDIDMaster class holds RuleId, the UDIDCaption and
 * UDIDSetCaption strings, and audit fields for who changed the row, when and from which IP
 * address.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class DynamicUDIDMaster
    {
        public int RuleId { get; set; }
        public string UDIDCaption { get; set; }
        public string UDIDSetCaption { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
    }
}
