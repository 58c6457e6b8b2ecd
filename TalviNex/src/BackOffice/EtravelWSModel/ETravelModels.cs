/*
 * Defines plain data shapes for travel back-office records, with no behaviour of their own. The
 * three voucher records (air ticket, hotel, miscellaneous) share the same header and fare fields.
 * Each record also carries lists of statutory taxes, airline taxes, UDIDs, forms of payment and
 * services, and only the air record adds a list of sectors. Two envelope classes carry a status, a
 * success flag and a message, wrapped around either a list of strings or a single credit-limit
 * node. Nothing here computes, validates or initializes anything, so every total, link between
 * fields and list must be filled in by the caller.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.BackOffice.EtravelWSModel
{
    /// <summary>
    /// One air ticket record. Its amount fields are independent decimals that start at 0, and the
    /// class does not add them up, so TotalCollection and TotalPayable hold only what the caller
    /// puts there. Unlike the hotel and misc records, it has no Branch property.
    /// </summary>
    public class ListOfAirTicketDetail
    {
        public string Airline { get; set; }
        public string VoucherNumber { get; set; }
        public string BSPFlag { get; set; }
        public string TicketStatus { get; set; }
        /// <summary>
        /// Dates are kept as strings, so no format is checked here and whatever text the caller
        /// sets is carried as it is.
        /// </summary>
        public string TicketDate { get; set; }
        public string IssueMode { get; set; }
        public string PNRNo { get; set; }
        public string AgentCode { get; set; }
        public string SourceAgent { get; set; }
        public string IataCode { get; set; }
        public string BookingPcc { get; set; }
        public string IssuingPcc { get; set; }
        public string ExchangeDocNo { get; set; }
        public string LocalOrInternational { get; set; }
        public string BookingExecutive { get; set; }
        public string IssuingExecutive { get; set; }
        public string SalesExecutive { get; set; }
        public string ProcessType { get; set; }
        public string PaxName { get; set; }
        public string PaxAgeGroup { get; set; }
        public string Remarks { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// This is an int here, while the hotel and misc records use decimal for the same field, so
        /// copying a rate from those records into this one needs an explicit cast.
        /// </summary>
        public int ExchangeRate { get; set; }
        public decimal MarketFare { get; set; }
        public decimal DealFare { get; set; }
        public decimal ORCReceivedAmount { get; set; }
        public decimal ORCPaidAmount { get; set; }
        /// <summary>
        /// Each percent and amount pair is stored separately and nothing derives one from the
        /// other: with CommPercent1 set to 5 on a DealFare of 1000, CommAmount1 stays 0 unless the
        /// caller sets it to 50.
        /// </summary>
        public decimal CommPercent1 { get; set; }
        public decimal CommAmount1 { get; set; }
        public decimal CommPercent2 { get; set; }
        public decimal CommAmount2 { get; set; }
        public decimal AirlineCancellationAmount { get; set; }
        public decimal AgentCancellationAmount { get; set; }
        public decimal DiscountPercent1 { get; set; }
        public decimal DiscountAmount1 { get; set; }
        public decimal DiscountPercent2 { get; set; }
        public decimal DiscountAmount2 { get; set; }
        public decimal ServiceFees { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalCollection { get; set; }
        public decimal TotalPayable { get; set; }
        public string ClassCode { get; set; }
        public string Routing { get; set; }
        /// <summary>
        /// These are ten free-text slots with no fixed meaning in this class, and they are null
        /// until set.
        /// </summary>
        public string AddDetail1 { get; set; }
        public string AddDetail2 { get; set; }
        public string AddDetail3 { get; set; }
        public string AddDetail4 { get; set; }
        public string AddDetail5 { get; set; }
        public string AddDetail6 { get; set; }
        public string AddDetail7 { get; set; }
        public string AddDetail8 { get; set; }
        public string AddDetail9 { get; set; }
        public string AddDetail10 { get; set; }
        /// <summary>
        /// The class creates none of the child lists, so each is null until assigned, and code that
        /// iterates them must check for null or create them first.
        /// </summary>
        public List<ListOfStatutoryTax> ListOfStatutoryTax { get; set; }
        public List<ListOfAirlineTax> ListOfAirlineTax { get; set; }
        /// <summary>
        /// The sector list appears only on the air record.
        /// </summary>
        public List<ListOfSector> ListOfSector { get; set; }
        public List<ListOfUdid> ListOfUdid { get; set; }
        public List<ListOfFop> ListOfFop { get; set; }
        public List<ListOfService> ListOfService { get; set; }
    }
    /// <summary>
    /// One statutory tax line. TaxOnComponent, TaxOnAmount and TaxPercentage describe the base and
    /// the rate, but TaxAmount is not computed from them: a base of 1000 at 18 leaves TaxAmount at
    /// 0 until the caller sets 180.
    /// </summary>
    public class ListOfStatutoryTax
    {
        /// <summary>
        /// Serial numbers are plain ints, and uniqueness and ordering are not enforced, so
        /// duplicates or gaps can occur unless the caller prevents them.
        /// </summary>
        public int TaxSerial { get; set; }
        public string TaxCode { get; set; }
        public string TaxType { get; set; }
        public string TaxOnComponent { get; set; }
        public decimal TaxOnAmount { get; set; }
        public decimal TaxPercentage { get; set; }
        public decimal TaxAmount { get; set; }
        public string TaxDetail1 { get; set; }
        public string TaxDetail2 { get; set; }
        public string TaxDetail3 { get; set; }
        public string TaxDetail4 { get; set; }
        public string TaxDetail5 { get; set; }
        public string TaxDetail6 { get; set; }
        public string TaxDetail7 { get; set; }
        public string TaxDetail8 { get; set; }
        public string TaxDetail9 { get; set; }
        public string TaxDetail10 { get; set; }
    }
    /// <summary>
    /// One airline tax line, identified by code and serial, with a single amount and ten free-text
    /// slots.
    /// </summary>
    public class ListOfAirlineTax
    {
        public int AirlineTaxSerial { get; set; }
        public string AirlineTaxCode { get; set; }
        public decimal AirlineTaxAmount { get; set; }
        public string AddDetail1 { get; set; }
        public string AddDetail2 { get; set; }
        public string AddDetail3 { get; set; }
        public string AddDetail4 { get; set; }
        public string AddDetail5 { get; set; }
        public string AddDetail6 { get; set; }
        public string AddDetail7 { get; set; }
        public string AddDetail8 { get; set; }
        public string AddDetail9 { get; set; }
        public string AddDetail10 { get; set; }
    }
    /// <summary>
    /// One flight leg, carrying its own TicketNumber, so each leg can hold a ticket number of its
    /// own. Its free-text slots are named AddDetails1 to AddDetails10 with an s, unlike the
    /// AddDetail names in the other classes.
    /// </summary>
    public class ListOfSector
    {
        public int SectorSerial { get; set; }
        public string TicketNumber { get; set; }
        public string FromSector { get; set; }
        public string ToSector { get; set; }
        public string Class { get; set; }
        public string FlyingAirline { get; set; }
        public string DepartureDate { get; set; }
        /// <summary>
        /// The arrival property is spelled AirrivalDate, and any name-based mapping must use that
        /// exact spelling.
        /// </summary>
        public string AirrivalDate { get; set; }
        public string FareBasis { get; set; }
        public string FlightNo { get; set; }
        public string ConfirmStatus { get; set; }
        /// <summary>
        /// This is 0 when unset, which cannot be told apart from an explicit 0.
        /// </summary>
        public int BaggageAllowed { get; set; }
        public string SectorStatus { get; set; }
        public string AddDetails1 { get; set; }
        public string AddDetails2 { get; set; }
        public string AddDetails3 { get; set; }
        public string AddDetails4 { get; set; }
        public string AddDetails5 { get; set; }
        public string AddDetails6 { get; set; }
        public string AddDetails7 { get; set; }
        public string AddDetails8 { get; set; }
        public string AddDetails9 { get; set; }
        public string AddDetails10 { get; set; }
    }
    /// <summary>
    /// One UDID entry: a mode, name and value, plus a string Date and ten detail slots.
    /// </summary>
    public class ListOfUdid
    {
        public int UdidSerial { get; set; }
        public string UdidMode { get; set; }
        public string UdidName { get; set; }
        public string UdidValue { get; set; }
        public string Date { get; set; }
        public string UdidDetail1 { get; set; }
        public string UdidDetail2 { get; set; }
        public string UdidDetail3 { get; set; }
        public string UdidDetail4 { get; set; }
        public string UdidDetail5 { get; set; }
        public string UdidDetail6 { get; set; }
        public string UdidDetail7 { get; set; }
        public string UdidDetail8 { get; set; }
        public string UdidDetail9 { get; set; }
        public string UdidDetail10 { get; set; }
    }
    /// <summary>
    /// One form-of-payment line. Unlike the other child types it has no serial field, so list
    /// position is its only order.
    /// </summary>
    public class ListOfFop
    {
        public string SettleType { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// This is a string while Amount and FopAmount are decimals, so it cannot be added or
        /// compared as a number without parsing it first.
        /// </summary>
        public string AmountInSettleCurrency { get; set; }
        /// <summary>
        /// FopExRate and FopAmount are stored as given: an Amount of 100 at a FopExRate of 2 does
        /// not fill FopAmount with 200 by itself.
        /// </summary>
        public decimal FopExRate { get; set; }
        public decimal FopAmount { get; set; }
        public string FopDetail1 { get; set; }
        public string FopDetail2 { get; set; }
        public string FopDetail3 { get; set; }
        public string FopDetail4 { get; set; }
        public string FopDetail5 { get; set; }
        public string FopDetail6 { get; set; }
        public string FopDetail7 { get; set; }
        public string FopDetail8 { get; set; }
        public string FopDetail9 { get; set; }
        public string FopDetail10 { get; set; }
    }
    /// <summary>
    /// One service line with an amount and a local amount. As elsewhere, the local amount is not
    /// derived from the other.
    /// </summary>
    public class ListOfService
    {
        public int ServiceSerial { get; set; }
        public string ServiceCode { get; set; }
        public decimal ServiceAmount { get; set; }
        public decimal ServiceLocalAmount { get; set; }
        public string ServiceDetail1 { get; set; }
        public string ServiceDetail2 { get; set; }
        public string ServiceDetail3 { get; set; }
        public string ServiceDetail4 { get; set; }
        public string ServiceDetail5 { get; set; }
        public string ServiceDetail6 { get; set; }
        public string ServiceDetail7 { get; set; }
        public string ServiceDetail8 { get; set; }
        public string ServiceDetail9 { get; set; }
        public string ServiceDetail10 { get; set; }
    }

    /// <summary>
    /// One hotel voucher. It repeats the air record's header and fare fields, adds Branch and types
    /// ExchangeRate as decimal, and adds booking, passenger-count and stay fields. It has no sector
    /// list.
    /// </summary>
    public class ListOfHotelVoucherDetail
    {
        public string Airline { get; set; }
        public string VoucherNumber { get; set; }
        public string BSPFlag { get; set; }
        public string TicketStatus { get; set; }
        public string TicketDate { get; set; }
        public string Branch { get; set; }
        public string IssueMode { get; set; }
        public string PNRNo { get; set; }
        public string AgentCode { get; set; }
        public string SourceAgent { get; set; }
        public string IataCode { get; set; }
        public string BookingPcc { get; set; }
        public string IssuingPcc { get; set; }
        public string ExchangeDocNo { get; set; }
        public string LocalOrInternational { get; set; }
        public string BookingExecutive { get; set; }
        public string IssuingExecutive { get; set; }
        public string SalesExecutive { get; set; }
        public string ProcessType { get; set; }
        public string PaxName { get; set; }
        public string PaxAgeGroup { get; set; }
        public string Remarks { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal MarketFare { get; set; }
        public decimal DealFare { get; set; }
        public decimal ORCReceivedAmount { get; set; }
        public decimal ORCPaidAmount { get; set; }
        public decimal CommPercent1 { get; set; }
        public decimal CommAmount1 { get; set; }
        public decimal CommPercent2 { get; set; }
        public decimal CommAmount2 { get; set; }
        public decimal AirlineCancellationAmount { get; set; }
        public decimal AgentCancellationAmount { get; set; }
        public decimal DiscountPercent1 { get; set; }
        public decimal DiscountAmount1 { get; set; }
        public decimal DiscountPercent2 { get; set; }
        public decimal DiscountAmount2 { get; set; }
        public decimal ServiceFees { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalCollection { get; set; }
        public decimal TotalPayable { get; set; }
        public string BookingReference { get; set; }
        public string ConfirmationNo { get; set; }
        public string ServiceIssueCity { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Passenger counts default to 0 and are not checked against each other or against PaxName.
        /// </summary>
        public int AdultPaxCount { get; set; }
        public int ChildPaxCount { get; set; }
        public int InfantPaxCount { get; set; }
        public string HotelCode { get; set; }
        public string HotelName { get; set; }
        /// <summary>
        /// Check-in and check-out are strings, so the class neither parses them nor works out the
        /// number of nights.
        /// </summary>
        public string HotelCheckInDate { get; set; }
        public string HotelCheckOutDate { get; set; }
        /// <summary>
        /// Room quantity and rate are kept apart: two rooms at 150 does not produce 300 anywhere in
        /// this class.
        /// </summary>
        public int HotelRoomQty { get; set; }
        public decimal HotelRoomRate { get; set; }
        public string HotelChain { get; set; }
        public string HotelRoomType { get; set; }
        public string HotelRoomBasis { get; set; }
        public string AddDetail1 { get; set; }
        public string AddDetail2 { get; set; }
        public string AddDetail3 { get; set; }
        public string AddDetail4 { get; set; }
        public string AddDetail5 { get; set; }
        public string AddDetail6 { get; set; }
        public string AddDetail7 { get; set; }
        public string AddDetail8 { get; set; }
        public string AddDetail9 { get; set; }
        public string AddDetail10 { get; set; }
        public List<ListOfStatutoryTax> ListOfStatutoryTax { get; set; }
        public List<ListOfAirlineTax> ListOfAirlineTax { get; set; }
        public List<ListOfUdid> ListOfUdid { get; set; }
        public List<ListOfFop> ListOfFop { get; set; }
        public List<ListOfService> ListOfService { get; set; }
    }

    /// <summary>
    /// One miscellaneous service voucher. It carries the same header, fare and passenger fields as
    /// the hotel record, plus its own service type, date range, units and rate, and twenty
    /// free-text slots instead of ten.
    /// </summary>
    public class ListOfMiscVoucherDetail
    {
        public string VoucherNumber { get; set; }
        public string Airline { get; set; }
        public string BSPFlag { get; set; }
        public string TicketStatus { get; set; }
        public string TicketDate { get; set; }
        public string Branch { get; set; }
        public string IssueMode { get; set; }
        public string PNRNo { get; set; }
        public string AgentCode { get; set; }
        public string SourceAgent { get; set; }
        public string IataCode { get; set; }
        public string BookingPcc { get; set; }
        public string IssuingExecutive { get; set; }
        public string IssuingPcc { get; set; }
        public string ExchangeDocNo { get; set; }
        public string LocalOrInternational { get; set; }
        public string BookingExecutive { get; set; }
        public string SalesExecutive { get; set; }
        public string ProcessType { get; set; }
        public string PaxName { get; set; }
        public string PaxAgeGroup { get; set; }
        public string Remarks { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal MarketFare { get; set; }
        public decimal DealFare { get; set; }
        public decimal ORCReceivedAmount { get; set; }
        public decimal ORCPaidAmount { get; set; }
        public decimal CommPercent1 { get; set; }
        public decimal CommAmount1 { get; set; }
        public decimal CommPercent2 { get; set; }
        public decimal CommAmount2 { get; set; }
        public decimal AirlineCancellationAmount { get; set; }
        public decimal AgentCancellationAmount { get; set; }
        public decimal DiscountPercent1 { get; set; }
        public decimal DiscountAmount1 { get; set; }
        public decimal DiscountPercent2 { get; set; }
        public decimal DiscountAmount2 { get; set; }
        public decimal ServiceFees { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalCollection { get; set; }
        public decimal TotalPayable { get; set; }
        public string BookingReference { get; set; }
        public string ConfirmationNo { get; set; }
        public string ServiceIssueCity { get; set; }
        public string City { get; set; }
        public int AdultPaxCount { get; set; }
        public int ChildPaxCount { get; set; }
        public int InfantPaxCount { get; set; }
        public string MiscServiceType { get; set; }
        public string MiscServiceDescription { get; set; }
        public string MiscServiceSubType { get; set; }
        public string HotelCode { get; set; }
        public string MiscFromDate { get; set; }
        public string MiscToDate { get; set; }
        /// <summary>
        /// Units and rate are both ints here, while HotelRoomRate is decimal, and no line amount is
        /// computed from them.
        /// </summary>
        public int MiscNoofUnits { get; set; }
        public int MiscRate { get; set; }
        public string AddDetail1 { get; set; }
        public string AddDetail2 { get; set; }
        public string AddDetail3 { get; set; }
        public string AddDetail4 { get; set; }
        public string AddDetail5 { get; set; }
        public string AddDetail6 { get; set; }
        public string AddDetail7 { get; set; }
        public string AddDetail8 { get; set; }
        public string AddDetail9 { get; set; }
        public string AddDetail10 { get; set; }
        /// <summary>
        /// AddDetail11 to AddDetail20 exist only on this record type.
        /// </summary>
        public string AddDetail11 { get; set; }
        public string AddDetail12 { get; set; }
        public string AddDetail13 { get; set; }
        public string AddDetail14 { get; set; }
        public string AddDetail15 { get; set; }
        public string AddDetail16 { get; set; }
        public string AddDetail17 { get; set; }
        public string AddDetail18 { get; set; }
        public string AddDetail19 { get; set; }
        public string AddDetail20 { get; set; }
        public List<ListOfStatutoryTax> ListOfStatutoryTax { get; set; }
        public List<ListOfAirlineTax> ListOfAirlineTax { get; set; }
        public List<ListOfUdid> ListOfUdid { get; set; }
        public List<ListOfFop> ListOfFop { get; set; }
        public List<ListOfService> ListOfService { get; set; }
    }

    /// <summary>
    /// A general reply envelope: data holds a list of strings, with status, success and message
    /// carried alongside. The class does not keep success consistent with status. Its property
    /// names are lower-case, unlike the voucher classes, and any name-based mapping depends on that
    /// exact casing.
    /// </summary>
    public class EtravelResponce
    {
        public List<string> data { get; set; }
        public string message { get; set; }
        public int status { get; set; }
        public bool success { get; set; }
    }


    /// <summary>
    /// Credit figures for one customer. utilized, balance and creditLimit are stored separately, so
    /// with a creditLimit of 10000 and utilized of 2500, balance stays whatever was set rather than
    /// becoming 7500. creditLimitApplicable is a string, not a bool.
    /// </summary>
    public class EtarvelCreditLimitNode
    {
        public string customerCode { get; set; }
        public string customerName { get; set; }
        public string creditLimitApplicable { get; set; }
        public decimal utilized { get; set; }
        public decimal balance { get; set; }
        public decimal creditLimit { get; set; }
        /// <summary>
        /// dateTime is free text, while lastTransferDate is a non-nullable DateTime, so the latter
        /// always has a value and reads as DateTime.MinValue when never set.
        /// </summary>
        public string dateTime { get; set; }
        public DateTime lastTransferDate { get; set; }
    }

    /// <summary>
    /// The credit-limit reply has the same status, success and message fields as EtravelResponce,
    /// but its data is a single node rather than a list.
    /// </summary>
    public class EtarvelCreditLimit
    {
        public EtarvelCreditLimitNode data { get; set; }
        public bool success { get; set; }
        public string message { get; set; }
        public int status { get; set; }
    }

}
