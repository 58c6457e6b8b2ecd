/*
 * Two property bags carry state for sending booking emails. EmailState holds the request's
 * HttpContext, the domain, the booking id and module type, flags, remarks, the total amount and a
 * list of addresses. TREmailState holds a user id, email type, recipients, subject, body and
 * attachments.
 */
using MELTAFEN.Models;
using System.Collections.Generic;

namespace VALDEDOR
{
    public class EmailState
    {
        public Microsoft.AspNetCore.Http.HttpContext HttpContextReference { get; set; }
        public string Domain { get; set; }

        public int bookingId { get; set; }
        public TalviNex.En_STP_Module BookingType { get; set; }
        public string ItineraryTypes { get; set; }
        public bool IsLPOAllow { get; set; }
        public bool IsSale { get; set; }
        public string Remarks { get; set; }
        public bool IsItinerary { get; set; }

        public bool IsTRRequest { get; set; }

        

        public decimal dTotalAmount { get; set; }
        public List<string> TREmailList { get; set; }
    }

    public class TREmailState
    {
        public int UserId { get; set; }
        public string EmailType { get; set; }
        /// <summary>
        /// Recipients are a list, so one TREmailState can address several email ids at once.
        /// </summary>
        public List<string> EmailId { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public List<System.Net.Mail.Attachment> lstAttachment { get; set; }
    }

  


}
