#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetConfigResult
    {
        public bool? DisplayForOther { get; set; }
        public bool? Is_Encrypt { get; set; }
        public string Val { get; set; }
    }
}
