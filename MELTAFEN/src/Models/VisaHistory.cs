/*
 * One visa status history entry for a passenger, with the owning entity, the owner, a remark and
 * the status.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaHistory
    {
        public int? PaxID { get; set; }
        public int VisaHistoryId { get; set; }
        public string Entity { get; set; }
        public string Owner { get; set; }
        public string Remark { get; set; }
        public string Visa_Status { get; set; }
    }
}
