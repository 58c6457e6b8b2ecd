/*
 * Captures one B2B registration request: agency and contact details, company registration data,
 * and optional groups of values prefixed Sell_, Resell_ and ResellFlight_. Only the contact,
 * location and company strings are non-nullable; every other value may stay null when a request
 * has no such group.
 */
using System;

namespace MELTAFEN.Models;

public partial class B2BRegistration
{
    public int B2BRegistrationId { get; set; }

    /// <summary>
    /// The nine strings initialised with null! start as null at runtime. The null-forgiving
    /// operator only silences the compiler, so callers must assign these before reading them.
    /// </summary>
    public string RequestFor { get; set; } = null!;

    public string AgencyName { get; set; } = null!;

    public string Title { get; set; } = null!;

    public string FirstName { get; set; } = null!;

    public string LastName { get; set; } = null!;

    public string Email { get; set; } = null!;

    public bool? Status { get; set; }

    public string? PhoneNumber { get; set; }

    /// <summary>
    /// Country and city are held as strings despite the ID suffix, and no numeric conversion
    /// happens here.
    /// </summary>
    public string CountryID { get; set; } = null!;

    public string CityID { get; set; } = null!;

    public string CompanyRegNo { get; set; } = null!;

    public DateTime? CompanyRegNoExpiryDate { get; set; }

    public DateTime? Datetime { get; set; }

    public string? OpendbHotelCity { get; set; }

    public string? Sell_HotelName { get; set; }

    public string? Sell_HotelRoomType { get; set; }

    public string? Sell_HotelMealBasis { get; set; }

    public DateTime? Sell_HotelCheckInDate { get; set; }

    public DateTime? Sell_HotelCheckOutDate { get; set; }

    public decimal? MinimumSellPrice { get; set; }

    public string? PricingType { get; set; }

    public string? Sell_OtherPricingCondition { get; set; }

    public int? Sell_MaximumAdult { get; set; }

    public int? Sell_MaximumChild { get; set; }

    public int? Sell_MaxAgeofChildAllowded { get; set; }

    public string? Resell_ServiceType { get; set; }

    public int? Resell_ServiceID { get; set; }

    public string? Resell_ServiceAttchment { get; set; }

    public int? ResellFlight_NoofTickets { get; set; }

    public string? ResellFlight_Airline { get; set; }

    public string? ResellFlight_Class { get; set; }

    /// <summary>
    /// A plain bool, unlike the other flags, so an unset value reads as false rather than null.
    /// </summary>
    public bool ResellFlight_IsRoundtrip { get; set; }

    public string? ResellFlight_Source { get; set; }

    public string? ResellFlight_Destination { get; set; }

    public DateTime? ResellFlight_DeptDate { get; set; }

    /// <summary>
    /// Times are kept as strings beside separate DateTime dates, with no format enforced. Any
    /// combining of a date and its time is left to the caller.
    /// </summary>
    public string? ResellFlight_DeptTime { get; set; }

    public DateTime? ResellFlight_ArrivalDate { get; set; }

    public string? ResellFlight_ArrivalTime { get; set; }

    public string? ResellFlight_FlightNo { get; set; }

    /// <summary>
    /// Nothing here ties the Return fields to ResellFlight_IsRoundtrip, so they may be set or null
    /// either way.
    /// </summary>
    public DateTime? ResellFlight_ReturnDeptDate { get; set; }

    public string? ResellFlight_ReturnDeptTime { get; set; }

    public DateTime? ResellFlight_ReturnArrivalDate { get; set; }

    public string? ResellFlight_ReturnArrivalTime { get; set; }

    public string? ResellFlight_ReturnFlightNo { get; set; }

    public string? ResellFlight_Baggage { get; set; }

    public int? ResellFlight_NoofStop { get; set; }

    public string? IATACode { get; set; }

    public string? GDSCode { get; set; }

    public string? BranchesNo { get; set; }
}
