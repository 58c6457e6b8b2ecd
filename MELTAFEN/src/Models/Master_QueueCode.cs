/*
 * Holds one queue code string with its int QueueCodeID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Master_QueueCode
    {
        public int QueueCodeID { get; set; }
        public string QueueCode { get; set; }
    }
}
