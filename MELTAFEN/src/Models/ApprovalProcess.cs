/*
 * Holds one approval process record: its integer key, its name, an optional corporate id and an
 * optional numeric Type.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ApprovalProcess
    {
        public int ApprovalProcessId { get; set; }
        public string ApprovalProcessName { get; set; }
        public int? CorporateId { get; set; }
        public int? Type { get; set; }
    }
}
