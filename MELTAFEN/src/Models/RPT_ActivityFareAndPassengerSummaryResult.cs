/*
 * Holds one row of activity totals per service and item. It carries sums for base fare, tax,
 * service fee and grand total, the ADT, CNN and INF counts, and the Reported and NonReported
 * counts.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class RPT_ActivityFareAndPassengerSummaryResult
    {
        public string? ServiceName { get; set; }
        public string? ServiceItemName { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalBaseFare { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalTax { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalServiceFee { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? GrandTotal { get; set; }
        /// <summary>
        /// The five count members are plain ints, so each row must supply all of them to bind.
        /// </summary>
        public int ADTCount { get; set; }
        public int CNNCount { get; set; }
        public int INFCount { get; set; }
        public int Reported { get; set; }
        public int NonReported { get; set; }
    }
}
