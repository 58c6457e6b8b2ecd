/*
 * Holds the data for one itinerary. ItineraryCart carries journey and mailing details, HTML
 * sections, interconnect passenger data and a list of ItineraryItem entries. Each ItineraryItem
 * describes one booking inside the cart. Neither type has behaviour; both are marked
 * [Serializable].
 */
using System;
using System.Collections.Generic;

namespace TalviNex.ItineraryCart
{
    /// <summary>
    /// One itinerary grouped under MasterPNRNo, made of pre-rendered HTML sections plus the booking
    /// items they describe.
    /// </summary>
    [Serializable]
    public class ItineraryCart
    {
        public Int64 MasterPNRNo { get; set; }
        public string JourneyName { get; set; }
        public string EmailSendTo { get; set; }
        public string ItineraryFile { get; set; }
        public string ItineraryHaderHtml { get; set; }
        public string ServiceDetailsHeader { get; set; }
        public string ItineraryHtml { get; set; }
        public string OtherServiceInformation { get; set; }
        public string TicketingHtml { get; set; }
        public string EMDTicketingHtml { get; set; }
        public string PassengerHtml { get; set; }
        public string RemarksHtml { get; set; }
        public string BankDetailsHtml { get; set; }
        public string WhatsappSendTo { get; set; }

        #region InterConnectCommon
        public int InterConnectBookingId { get; set; }
        public string InterConnectPaxDetail { get; set; }
        /// <summary>
        /// Uses the SabreWebservices passenger type, which is a different class from
        /// ManualServices.PassengerDetails.
        /// </summary>
        public List<TalviNex.SabreWebservices.PassengerDetails> InterConnectPassengerDetails { get; set; }
        #endregion

        /// <summary>
        /// Null until assigned; callers must create the list before adding items.
        /// </summary>
        public List<ItineraryItem> ItineraryItemList { get; set; }
        public DateTime IssueDate { get; set; }

        public bool IsRetrivePNR { get; set; }
    }

    [Serializable]
    public class ItineraryItem
    {
        public int BookingId { get; set; }
        public string BookingDiv { get; set; }
        public string TicketingDiv { get; set; }
        public string PassengerDiv { get; set; }
        public string RemarksDiv { get; set; }
        public En_PaymentType PaymentType { get; set; }
        public En_BookingType BookingType { get; set; }
        public En_Provider Supplier { get; set; }
        public string PNRNo { get; set; }
        public bool IsCacheDiv { get; set; }
    }
}
