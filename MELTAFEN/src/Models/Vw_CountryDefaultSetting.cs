/*
 * View row with a country's default currency and language, and a display number held as text.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_CountryDefaultSetting
    {
        public int? CountryId { get; set; }
        public string CountryName { get; set; }
        public string DefaultCurrency { get; set; }
        public string DefaultLanguage { get; set; }
        public string DisplayNo { get; set; }
    }
}
