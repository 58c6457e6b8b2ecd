/*
 * Holds one row of activity totals per service, with adult, child and infant counts and three
 * money sums.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class RPT_ActivityBookingSummaryByServiceResult
    {
        public string? ServiceName { get; set; }
        public int? TotalAdultCount { get; set; }
        public int? TotalChildCount { get; set; }
        public int? TotalInfantCount { get; set; }
        /// <summary>
        /// decimal(38,5) leaves 33 digits before the point for summed amounts, against 8 in the
        /// per-booking detail row.
        /// </summary>
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalAmount { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalServiceFee { get; set; }
        [Column(TypeName = "decimal(38,5)")]
        public decimal? TotalNetAmount { get; set; }
    }
}
