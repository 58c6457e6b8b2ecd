/*
 * Holds one row of air volume per customer. Unlike the carrier and class rows, "Sale%" binds to a
 * string here, so it needs a parse before any arithmetic.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class Rpt_AirVolumebyCustomerResult
    {
        public string? CustomerName { get; set; }
        public int? Trips { get; set; }
        public decimal? Price { get; set; }
        [Column("Sale%")]
        public string? Sale { get; set; }
        public decimal? AvgPrice { get; set; }
    }
