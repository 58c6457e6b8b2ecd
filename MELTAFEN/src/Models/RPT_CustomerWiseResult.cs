/*
 * Holds one row of a customer-wise booking report. It carries service, branch, booker, dates,
 * references, passenger and destination, plus cost, sale and currency. Column attributes name the
 * result columns whose names hold spaces.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class RPT_CustomerWiseResult
    {
        public string? Service { get; set; }
        public string? Type { get; set; }
        public string? Branch { get; set; }
        [Column("User Group")]
        public string? UserGroup { get; set; }
        public string? User { get; set; }
        [Column("Book Date")]
        public DateTime? BookDate { get; set; }
        [Column("Super PNR")]
        public long? SuperPNR { get; set; }
        /// <summary>
        /// TrasnNo is a plain int, so each row must supply "Trasn No" to bind.
        /// </summary>
        [Column("Trasn No")]
        public int TrasnNo { get; set; }
        [Column("Document No")]
        public string? DocumentNo { get; set; }
        [Column("Pax Name")]
        public string? PaxName { get; set; }
        public string? Destination { get; set; }
        public decimal? Cost { get; set; }
        public decimal? Sale { get; set; }
        public string? Currency { get; set; }
    }
