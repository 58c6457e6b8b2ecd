/*
 * Typed search-result shapes. FlightSearchResultApiModel holds itineraries, each with a
 * FlightResultPriceModel summary and a list of legs, and each leg holds segments and baggage
 * options. FlightSearchResultDicApiModel carries the itineraries untyped as objects, alongside
 * IsSuccess, StatusCode and Errors. The segment and baggage types here are also reused by the
 * itinerary payload in FlightModel.cs.
 */
namespace ZendeFen.Models;

public class FlightSearchResultApiModel
{
    public List<FlightSearchResultDetailsApiModel> FlightItineraries { get; set; }
}

public class FlightSearchResultDicApiModel
{
    public bool IsSuccess { get; set; }
    public int StatusCode { get; set; }
    public List<object> Errors { get; set; }
    public List<object> FlightItineraries { get; set; }
}

/// <summary>
/// One baggage option with its own CurrencyCode, so amounts on a single leg can differ in currency.
/// </summary>
public class FlightSearchResultBaggageApiModel
{
    public string CurrencyCode { get; set; }
    public decimal Amount { get; set; }
    public string Description { get; set; }
    public string SSRcode { get; set; }
}

/// <summary>
/// Price row for one passenger type, where PaxQty counts the passengers of that type. TotalPrice is
/// stored, not derived from Basefare, Tax, YQ and K7, so it holds whatever the producer set.
/// </summary>
public class FlightSearchResultPriceApiModel
{
    public string CurrencyCode { get; set; }
    public string PaxType { get; set; }

    public decimal Basefare { get; set; }
    public decimal Tax { get; set; }
    public decimal YQ { get; set; }
    public decimal K7 { get; set; }

    public int PaxQty { get; set; }

    public decimal TotalPrice { get; set; }
    public bool IsRefundable { get; set; }
}

public class FlightSearchResultDetailsApiModel
{
    public FlightResultPriceModel price { get; set; }
    public List<FlightSearchResultSegmentList> legs { get; set; }
    public string deeplinkUrl { get; set; }
    public string mobileDeeplinkUrl { get; set; }
}

/// <summary>
/// Duration and DurationInMinutes are both strings, and nothing keeps them consistent with each
/// other.
/// </summary>
public class FlightSearchResultSegmentList
{

    public string Duration { get; set; }
    public string DurationInMinutes { get; set; }

    public List<FlightSearchResultSegmentDetailsApiModel> Segments { get; set; }
    public List<FlightSearchResultBaggageApiModel> baggage { get; set; }
}

/// <summary>
/// One flight segment. Departure and arrival times are DateTime values, while FlightDuration, the
/// terminals, BaggageAllowance and TimeBetweenFlights are free-form strings with no enforced
/// format.
/// </summary>
public class FlightSearchResultSegmentDetailsApiModel
{
    public string Cabin { get; set; }

    public string FlightNumber { get; set; }
    public string AirlineCode { get; set; }
    public string OperatingAirlineCode { get; set; }

    public string AircraftCode { get; set; }

    public string AirCraft { get; set; }
    public DateTime DepartureDateTime { get; set; }
    public DateTime ArrivalDateTime { get; set; }

    public string DepartureAirportCode { get; set; }

    public string FlightDuration { get; set; }
    public string DepartureTerminal { get; set; }
    public string ArrivalTerminal { get; set; }
    public string BaggageAllowance { get; set; }
    public string ResBookDesigCode { get; set; }
    public string TimeBetweenFlights { get; set; }
    public string SeatAvailability { get; set; }
    public string AirlinePNRNo { get; set; }
    public string Status { get; set; }
    public string ArrivalAirportCode { get; set; }
    public string FareName { get; set; }
}
