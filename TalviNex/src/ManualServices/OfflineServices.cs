/*
 * Holds the data for a single booking recorded by hand: flight search and result, transfer, hotel
 * search and passenger details, the payment split, approval and LPO fields, and booking
 * identifiers. It has no logic of its own; callers fill and read the properties directly. The copy
 * constructor carries over only the hotel part.
 */
using TalviNex.Hotel;
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;

namespace TalviNex.ManualServices
{
    public class OfflineServices
    {
        public AirSearch AirSearch { get; set; }
        public AirResult AirResult { get; set; }
        public Transfer Transfer { get; set; }
        public SabreWebservices.PassengerDetailsRequest FlightPassengerDetailsRequest { get; set; }
        public List<PriceInfo> PricingDetails { get; set; }
        public Hotel_Search_RQ HotelSearch { get; set; }
        public Hotel.PassengerDetailsRequest HotelPassengerRequest { get; set; }
        /// <summary>
        /// Cash, OfflineCC, OfflinePaymentFee and Cheque are separate amounts; nothing in this
        /// class checks them against PaymentType, InvoiceAmount or each other.
        /// </summary>
        public En_PaymentType PaymentType { get; set; }
        public decimal Cash { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal Cheque { get; set; }
        public string QuoteNo { get; set; }
        public string TRNo { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        /// <summary>
        /// When unset, this holds DateTime.MinValue, not null, so callers cannot tell "not
        /// approved" apart from a real value by type alone.
        /// </summary>
        public DateTime CRApprovalOn { get; set; }
        public string CRApprovalBy { get; set; }
        public string UCCF { get; set; }
        public int TripType { get; set; }
        public string TripTypeName { get; set; }
        public string JourneyName { get; set; }
        public string Remarks { get; set; }
        public string LPONumber { get; set; }
        /// <summary>
        /// Like CRApprovalOn, this defaults to DateTime.MinValue when no LPO date is assigned.
        /// </summary>
        public DateTime LPODate { get; set; }
        public string LPOFileName { get; set; }
        public string AuthorizeBy { get; set; }
        public string CcEmailId { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
        public decimal CreditLimit { get; set; }
        public string VccRequest { get; set; }
        public string ServiceId { get; set; }
        public bool IsEmailSend { get; set; }
        public bool SendMailForItinerary { get; set; }
        public int SearchId { get; set; }
        public int NewBookingId { get; set; }
        public string ServiceTypeName { get; set; }
        public string Email { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string PG_CreditCardNo { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        /// <summary>
        /// Unlike the other amounts, this is stored as a string, and no parsing happens here.
        /// </summary>
        public string PG_Amount { get; set; }
        public bool AllowLPO { get; set; }
        public bool IsTRRequest { get; set; }
        public long NewSuperPNRNo { get; set; }
        public string TransactionType { get; set; }
        public bool IsXO { get; set; }
        public string RoundingOffAmt { get; set; }
        /// <summary>
        /// Leaves every property at its default: null for references, zero for numbers and false
        /// for flags.
        /// </summary>
        public OfflineServices()
        {
        }
        /// <summary>
        /// Copies only the HotelSearch and HotelPassengerRequest references, so both instances
        /// share those objects while every other property starts at its default; a null argument
        /// throws NullReferenceException.
        /// </summary>
        public OfflineServices(OfflineServices objOfflineServices)
        {
            HotelSearch = objOfflineServices.HotelSearch;
            HotelPassengerRequest = objOfflineServices.HotelPassengerRequest;
        }

    }
}
