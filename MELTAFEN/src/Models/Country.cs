/*
 * Holds a country's key, name and code, its default currency and language, an ISD_Code, a
 * DisplayNo, and alternate codes and names in DOTW_CountryCode, VMS_NationalityCode,
 * CountryCode_UN, DWT_Nationality and HooJooZat_CountryName.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Country
    {
        public string CountryCode { get; set; }
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public string DOTW_CountryCode { get; set; }
        public string DefaultCurrency { get; set; }
        public int? DefaultLanguageId { get; set; }
        public int? DisplayNo { get; set; }
        public string ISD_Code { get; set; }
        /// <summary>
        /// LanguageId is stored separately from DefaultLanguageId, and both are nullable integers.
        /// </summary>
        public int? LanguageId { get; set; }
        public string VMS_NationalityCode { get; set; }
        public string CountryCode_UN { get; set; }
        public string DWT_Nationality { get; set; }
        public string HooJooZat_CountryName { get; set; }
    }
}
