/*
 * Holds one passenger-type fare line of a manual search template: base fare, tax, VAT, penalty,
 * baggage, quantity and total.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class TemplatePaxDetails
    {
        public decimal? BaggageAmt { get; set; }
        public decimal? BaseFare { get; set; }
        public string ExtraBaggage { get; set; }
        public int? ManualSearchId { get; set; }
        public decimal? Penalty { get; set; }
        public int? Qty { get; set; }
        /// <summary>
        /// A navigation to the ManualSearchDetails record, kept alongside the ManualSearchId and
        /// SearchId ids; it is null until assigned.
        /// </summary>
        public ManualSearchDetails Search { get; set; }
        public int? SearchId { get; set; }
        public decimal? Tax { get; set; }
        public int TemplatePaxId { get; set; }
        public decimal? Total { get; set; }
        public string Type { get; set; }
        public decimal? VAT { get; set; }
    }
}
