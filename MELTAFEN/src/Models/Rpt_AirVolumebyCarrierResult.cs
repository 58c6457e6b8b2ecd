/*
 * Holds one row of air volume per airline, with trips, price, average price and the "Sale%" column
 * bound to Sale.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class Rpt_AirVolumebyCarrierResult
    {
        public string? Airline { get; set; }
        public int? Trips { get; set; }
        public decimal? Price { get; set; }
        [Column("Sale%")]
        public decimal? Sale { get; set; }
        public decimal? AvgPrice { get; set; }
    }
