/*
 * Holds one row of an activity booking detail report. It carries the service and item booked, the
 * booking person's name, email and phone, the AdultCount, ChildCount and InfentCount counts, and
 * base fare, tax and service fee with their total. It also holds the book and travel dates, PNR
 * references and remarks. Properties bind by name, and only the money columns set a store type.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class RPT_ActivityBookingDetailsResult
    {
        public string? ServiceName { get; set; }
        public string? ServiceItemName { get; set; }
        public string? DocumentNo { get; set; }
        public string? FullName { get; set; }
        public string? Email { get; set; }
        public string? Phone { get; set; }
        public int? AdultCount { get; set; }
        public int? ChildCount { get; set; }
        public int? InfentCount { get; set; }
        /// <summary>
        /// decimal(13,5) keeps five decimal places and leaves 8 digits before the point, so the
        /// largest value is 99999999.99999.
        /// </summary>
        [Column(TypeName = "decimal(13,5)")]
        public decimal? BaseFare { get; set; }
        [Column(TypeName = "decimal(13,5)")]
        public decimal? Tax { get; set; }
        [Column(TypeName = "decimal(13,5)")]
        public decimal? ServiceFee { get; set; }
        [Column(TypeName = "decimal(13,5)")]
        public decimal? Total { get; set; }
        /// <summary>
        /// BookDate is non-nullable while TravelDate is nullable, so only TravelDate may be missing
        /// in a row.
        /// </summary>
        public DateTime BookDate { get; set; }
        public DateTime? TravelDate { get; set; }
        public long? SupperPNR { get; set; }
        public string? PNRNo { get; set; }
        public string? PaymentRemarks { get; set; }
        public string? InternalRemarks { get; set; }
        public string? ExternalRemarks { get; set; }
        public string? Remarks { get; set; }
    }
}
