/*
 * Holds package fields: end date, language and type ids, ShowOnDestination, SpecialPkg and Visible
 * flags, and price as text plus a base-currency decimal.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_Packages
    {
        public DateTime? EndDate { get; set; }
        public int? LanguageId { get; set; }
        public bool? ShowOnDestination { get; set; }
        public bool? SpecialPkg { get; set; }
        public int? TypeId { get; set; }
        public bool? Visible { get; set; }
        public string Price { get; set; }
        public decimal? PriceBaseCurrency { get; set; }
    }
}
