#nullable disable

using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public partial class Master_QueueCode
    {
        [Key]
        public int QueueCodeID { get; set; }
        public string QueueCode { get; set; }
    }
}
