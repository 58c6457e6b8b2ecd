/*
 * Holds one row of a failed booking detail report. It carries the search and client, the issue and
 * travel dates, the sub agency and corporate ids, and booking and passenger detail text. It also
 * holds the PNR, the amount, who issued or voided it, the ticket type, status and action.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;
public class RPT_FailedDetailResult
    {
         /// <summary>
         /// SearchId is the only non-nullable member, so each row must supply it.
         /// </summary>
         public int SearchId { get; set; }
         public string? Client { get; set; }
         public DateTime? IssueDate { get; set; }
         public int? SubAgencyId { get; set; }
         public int? CorporateId { get; set; }
         public string? BookingType { get; set; }
         public DateTime? TravelDate { get; set; }

         [Column("Booking Detail")]
         public string? BookingDetail { get; set; }

         [Column("Pax Detail")]
         public string? PaxDetail { get; set; }
         public string? PNRNo { get; set; }
         /// <summary>
         /// Amount is text, so summing it needs a parse first.
         /// </summary>
         public string? Amount { get; set; }

         [Column("Issued By")]
         public string? IssuedBy { get; set; }
         public int? UserId { get; set; }
         public string? VoidedBy { get; set; }
         public string? TicketType { get; set; }
         public string? Status { get; set; }
         public string? Action { get; set; }
    }
