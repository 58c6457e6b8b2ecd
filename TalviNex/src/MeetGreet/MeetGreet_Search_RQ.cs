/*
 * Carries a meet-and-greet search and booking request: travel date, airport and service, passenger
 * counts, flight details, and the chosen products. It also holds the pricing, policy, quotation,
 * coupon and payment-gateway fields that later booking steps fill in. Every member is a settable
 * property with no logic. A second copy of the flight fields, with the Transfer prefix, sits
 * alongside the first.
 */
using System;
using System.Collections.Generic;
using TalviNex.Insurance;

namespace TalviNex.MeetGreet
{
    public class MeetGreet_Search_RQ
    {
        public int SearchId { get; set; }
        public DateTime TravelDate { get; set; }
        /// <summary>
        /// SelectedProduct has no initializer and is null until assigned.
        /// </summary>
        public List<MeetGreet_Selected_Product> SelectedProduct { get; set; }
        public decimal Selected_OriginalSubAgentFee { get; set; }
        public long NewSuperPNRNo { get; set; }
        public string Airport { get; set; }
        public string Service { get; set; }
        public decimal Selected_NetTotal { get; set; }
        /// <summary>
        /// The passenger counts are shorts, and nothing here checks that they match the products'
        /// Qty values.
        /// </summary>
        public short NumberOfAdult { get; set; }
        public short NumberOfChildren { get; set; }
        public short NumberOfInfant { get; set; }
        public string FlightNumber { get; set; }
        /// <summary>
        /// FlightTime and TransferFlightTime are TimeSpan values separate from the dates, so a full
        /// flight moment needs the matching date added to them.
        /// </summary>
        public TimeSpan FlightTime { get; set; }
        public string Origin { get; set; }
        public string ServieCityName { get; set; }
        public string Terminal { get; set; }
        public DateTime TransferFlightDate { get; set; }
        public decimal minprice { get; set; }
        public string minpricedescription { get; set; }
        public decimal maxprice { get; set; }
        public string maxpricedescription { get; set; }
        public string TransferAirport { get; set; }
        public string TransferOrigin { get; set; }
        public string TransferFlightNumber { get; set; }
        public TimeSpan TransferFlightTime { get; set; }
        public string TransferTerminal { get; set; }
        public int TripTypeId { get; set; }
        public string SearchFrom { get; set; }
        public string QuotationNo { get; set; }
        public int NewBookingId { get; set; }
        public string BookingReferenceId { get; set; }
        public decimal Selected_ServiceFee { get; set; }
        public decimal Selected_GrossServiceFee { get; set; }
        public decimal Selected_MarkupFee { get; set; }
        public decimal Selected_AgencyFee { get; set; }
        public decimal Selected_AutoDiscount { get; set; }
        public decimal Selected_ManualDiscount { get; set; }
        public decimal Selected_PG_ServiceFee { get; set; }
        public decimal Selected_SubAgentFee { get; set; }
        /// <summary>
        /// ConfirmStatus is nullable, so it has three states: null when unset, plus true and false.
        /// </summary>
        public bool? ConfirmStatus { get; set; }
        public int PG_ReceiptId { get; set; }
        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        /// <summary>
        /// Is_InPolicy and Is_OutPolicy are separate flags, and nothing here keeps them mutually
        /// exclusive.
        /// </summary>
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public int QuotationDetailId { get; set; }
        /// <summary>
        /// TRNo is a long here, while the booking request classes declare TRNo as int.
        /// </summary>
        public long TRNo { get; set; }
        public bool AllowLPO { get; set; }
        public string CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        public string OriginCode { get; set; }
        public string TransferOriginCode { get; set; }
        public decimal PG_Amount { get; set; }
    }
}
