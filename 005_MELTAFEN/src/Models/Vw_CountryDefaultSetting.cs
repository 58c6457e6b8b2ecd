#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_CountryDefaultSetting
    {
        public int? CountryId { get; set; }
    }
}
