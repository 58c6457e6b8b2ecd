/*
 * Holds one row of air volume per className, with trips, price, average price and "Sale%" bound to
 * Sale.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class Rpt_AirVolumebyClassResult
    {
        public string? className { get; set; }
        public int? Trips { get; set; }
        public decimal? Price { get; set; }
        public decimal? AvgPrice { get; set; }
        [Column("Sale%")]
        public decimal? Sale { get; set; }
    }
