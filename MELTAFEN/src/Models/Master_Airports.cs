#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>An airport by its code, with its country id.</summary>
    public partial class Master_Airports
    {
        public string Code { get; set; }
        public int Country { get; set; }
    }
}
