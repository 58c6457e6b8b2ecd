/*
 * Data shapes for flight search criteria, itinerary and booking payloads, ticketing, voiding,
 * cancellation and price alerts. The classes hold values only and carry no logic. They relate by
 * nesting: FlightBookResultBotApiModelRes and FlightBookingRecords each embed a _FlightResults
 * together with a PassengerRequestModel list, and _FlightResults reuses the segment and baggage
 * types from the search-result models. Several reply classes share IsSuccess, StatusCode and
 * Errors, but Errors is a string in some and a List<object> in others, so callers cannot handle
 * them uniformly. DateTime properties are value types and read as DateTime.MinValue when never
 * set.
 */
using System;
using System.Collections.Generic;

namespace ZendeFen.Models
{
    /// <summary>
    /// Search criteria made of one FareLocationModel per leg plus a passenger count per type. The
    /// counts are plain ints with no bounds check, so zero or negative values pass through
    /// unchanged.
    /// </summary>
    public class FlightModel
    {
        public List<FareLocationModel> legs { get; set; }

        public int adultsCount { get; set; }
        public int childrenCount { get; set; }
        public int infantsCount { get; set; }
        public string cabin { get; set; }
        public string currencyCode { get; set; }
        public string locale { get; set; }
    }

    /// <summary>
    /// Same shape as FlightModel, except that currencyCode is absent and includeairlines, a
    /// free-form string, is added. Nothing here converts one type into the other, so values have to
    /// be copied member by member.
    /// </summary>
    public class TravelApiFlightModel
    {
        public List<FareLocationModel> legs { get; set; }

        public int adultsCount { get; set; }
        public int childrenCount { get; set; }
        public int infantsCount { get; set; }
        public string cabin { get; set; }
        public string locale { get; set; }
        public string includeairlines { get; set; }
    }

    /// <summary>
    /// One leg of a search. outboundDate is a DateTime, so a leg with no date set reads as
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class FareLocationModel
    {
        public string departureCode { get; set; }
        public string arrivalCode { get; set; }
        public DateTime outboundDate { get; set; }
    }

    /// <summary>
    /// One leg of an itinerary with the same four members as FlightSearchResultSegmentList, so
    /// either can be filled from the other's values. Both duration members are strings, so no unit
    /// or format is enforced.
    /// </summary>
    public class FlightResultBotApiModel
    {
        public string Duration { get; set; }
        public string DurationInMinutes { get; set; }
        public List<FlightSearchResultSegmentDetailsApiModel> Segments { get; set; }
        public List<FlightSearchResultBaggageApiModel> baggage { get; set; }
    }

    /// <summary>
    /// Groups the per-passenger-type price rows with the legs of one itinerary, tagged by the
    /// FlightType, SuppCode and SearchId strings. Price and FlightResult are independent lists, and
    /// nothing links a given price row to a given leg.
    /// </summary>
    public class _FlightResults
    {
        public List<FlightSearchResultPriceApiModel> Price { get; set; }
        public List<FlightResultBotApiModel> FlightResult { get; set; }
        public string FlightType { get; set; }
        public string SuppCode { get; set; }
        public string SearchId { get; set; }
    }

    /// <summary>
    /// Batch of itineraries with two charge amounts held as doubles. FlightBookResultBotApiModelRes
    /// holds its charges as decimals, so moving a value between the two needs an explicit
    /// conversion.
    /// </summary>
    public class FlightResultBotApiModelReq
    {
        public DateTime CreatedTime { get; set; }

        public double WaterChargesPerPax { get; set; }
        public double SMSCharges { get; set; }
        public string RobotName { get; set; }

        public List<_FlightResults> FlightItineraries { get; set; }

    }

    /// <summary>
    /// Status reply in which Errors is a single string rather than a list.
    /// </summary>
    public class FlightResultBotApiModelRes
    {

        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }

        public string Errors { get; set; }
    }

    /// <summary>
    /// Booking payload made of one itinerary, its passengers and two service charges as decimals,
    /// stamped with CreatedTime and BotMachineId.
    /// </summary>
    public class FlightBookResultBotApiModelRes
    {

        public DateTime CreatedTime { get; set; }
        public bool IsSuccess { get; set; }
        public string Errors { get; set; }

        public decimal WaterServiceCharge { get; set; }
        public decimal SMSServiceCharge { get; set; }
        
        public string BotMachineId { get; set; }

        public _FlightResults FlightItineraries { get; set; }
        public List<PassengerRequestModel> Passengers { get; set; }
    }
    
    /// <summary>
    /// Request that carries only a timestamp and RobotName, with no booking details.
    /// </summary>
    public class FlightBookResultBotApiModelReq 
    {
        public DateTime RequestedTime { get; set; }
        public string RobotName { get; set; }
    }

    /// <summary>
    /// Has the same members as FlightResultBotApiModelRes, but the two are distinct types and
    /// cannot be swapped at compile time.
    /// </summary>
    public class FlightBookTicketingBotApiModelRes
    {

        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }

        public string Errors { get; set; }
    }

    /// <summary>
    /// Ticketing outcome for one booking, identified by the PnrNo and SearchID strings.
    /// BookingPriceonFlyadeal is a decimal with no currency member beside it.
    /// </summary>
    public class FlightBookTicketingBotApiModelReq
    {
        public DateTime CreatedTime { get; set; }
        public bool IsSuccess { get; set; }
        public string BookingStatus { get; set; }
        public string PnrNo { get; set; }
        public string SearchID { get; set; }

        public string Errors { get; set; }

        public string RobotName { get; set; }
        
        public decimal BookingPriceonFlyadeal { get; set; }
        
    }

    /// <summary>
    /// Outcome of a ticket booking. Unlike the other reply types, its error member is named Error
    /// and holds a single string.
    /// </summary>
    public class TicketBookingRefrence
    {
        public bool IsSuccess { get; set; }
        public string BookingStatus { get; set; }
        public string PnrNo { get; set; }
        public string Error { get; set; }

    }

    public class FlightBookingRecords
    {
        public DateTime CreatedTime { get; set; }
        public _FlightResults FlightItineraries { get; set; }
        public List<PassengerRequestModel> Passengers { get; set; }
    }
   

    /// <summary>
    /// Pairs the stored booking record (itinerary, passengers and time) with its ticketing outcome,
    /// so both travel together as one object.
    /// </summary>
    public class APIFlightItineraryBooking
    {
        public FlightBookingRecords FlightBookingRecords { get; set; }

        public TicketBookingRefrence BookingRefrence { get; set; }
    }



    public class FlightResultModel
    {
         public List<FlightResultDetailsModel> flightItineraries { get; set; }
    }
    /// <summary>
    /// Untyped variant of FlightResultModel. Errors and flightItineraries hold object elements, so
    /// any shape can land in them and callers must cast or inspect each item.
    /// </summary>
    public class FlightResultDicModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }
        public List<object> flightItineraries { get; set; }
    }
    /// <summary>
    /// Per-type unit prices and counts. The class computes nothing, so totalAmount and
    /// pricePerPassenger hold whatever the producer set. For example, 2 adults at 100 and 1 child
    /// at 75 give a totalAmount of 275 only if the producer did that sum.
    /// </summary>
    public class FlightResultPriceModel
    {
        public string currencyCode { get; set; }
        public decimal pricePerAdult { get; set; }
        public decimal pricePerChild { get; set; }
        public decimal pricePerInfant { get; set; }
        public int adultsCount { get; set; }
        public int childrenCount { get; set; }
        public int infantsCount { get; set; }
        public decimal pricePerPassenger { get; set; }        
        public decimal totalAmount { get; set; }
        public bool isRefundable { get; set; }
    }
    public class FlightResultDetailsModel
    {
        public FlightResultPriceModel price { get; set; }
        public List<FlightResultSegmentList> legs { get; set; }
        public string deeplinkUrl { get; set; }
        public string mobileDeeplinkUrl { get; set; }
    }

    public class FlightResultSegmentList
    {
        public List<FlightResultSegmentDetailsModel> segments { get; set; }
    }

    public class FlightResultSegmentDetailsModel
    {
        public string cabin { get; set; }
        public string flightNumber { get; set; }
        public string airlineCode { get; set; }
        public string operatingAirlineCode { get; set; }
        public string aircraftCode { get; set; }
        public DateTime departureDateTime { get; set; }
        public DateTime arrivalDateTime { get; set; }
        public string departureAirportCode { get; set; }        
        public string arrivalAirportCode { get; set; }
        
    }
    /// <summary>
    /// Void request keyed by BookingID and TicketNo. When serialized with Newtonsoft, a null
    /// ConfirmationKey is left out of the JSON rather than written as null.
    /// </summary>
    public class VoidFlightTicketReqModel
    {
        public int BookingID { get; set; }
        public string TicketNo { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string? ConfirmationKey { get; set; }
    }

    /// <summary>
    /// Errors, Warning and CancelFlightResult are each dropped from Newtonsoft output when null, so
    /// a reply may contain only IsSuccess and StatusCode.
    /// </summary>
    public class VoidFlightTicketResultModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<object>? Errors { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<object>? Warning { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Dictionary<string, object>? CancelFlightResult { get; set; }
    }

    public class CancelFlightRequestModel
    {
        public int BookingID { get; set; }
        public string PNRNo { get; set; }
    }
    /// <summary>
    /// Cancellation details arrive in a string-keyed dictionary of objects, so the type of each
    /// value depends on the producer.
    /// </summary>
    public class CancelFlightResultModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public Dictionary<string, object> Result { get; set; }
        public List<object> Errors { get; set; }
    }

    public class PriceAlertApiReq
    {
        public List<PriceAlertMasterModel> PriceAlertMasters { get; set; }
    }
    /// <summary>
    /// One alert definition. DayFrom and DayTo are ints, SpecificDate is a string, and Suppliers is
    /// a single string, so several suppliers have to be encoded inside that one value.
    /// </summary>
    public class PriceAlertMasterModel
    {
        public int PricingAlertID { get; set; }
        public string RouteType { get; set; }
        public string FromAirport { get; set; }
        public string ToAirport { get; set; }
        public int DayFrom { get; set; }
        public int DayTo { get; set; }
        public string SpecificDate { get; set; }
        public string FlightNumber { get; set; }
        public string Suppliers { get; set; }
        public bool IsDirectFlight { get; set; }
    }

    public class PriceAlertApiRsp
    {

        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }

        public List<object> Errors { get; set; }
    }

    /// <summary>
    /// Summary for one alert and departure: the recent, minimum and maximum prices, each paired
    /// with the DateTime it applies to.
    /// </summary>
    public class PriceComparison
    {
        public int PriceAlertId { get; set; }
        public DateTime DeptDate { get; set; }
        public string FlightNumber { get; set; }
        public string DeptAndArrivalTime { get; set; }
        public DateTime RecentPriceDate { get; set; }
        public decimal RecentPrice { get; set; }
        public DateTime MinimumPriceDate { get; set; }
        public decimal MinimumPrice { get; set; }
        public DateTime MaximumPriceDate { get; set; }
        public decimal MaximumPrice { get; set; }
    }
}
