#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_TopDestinations
    {
        public string SrNo { get; set; }
    }
}
