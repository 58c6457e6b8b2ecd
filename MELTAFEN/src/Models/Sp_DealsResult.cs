/*
 * Plain data holder with no logic, carrying a deal's text, route, dates, price and up to nine via
 * locations. Value-type ids and flags are non-nullable and read as zero or false when unset, while
 * optional numbers and dates are nullable. Sp_FlightDealsResult declares the same members with the
 * same types.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_DealsResult
{
    public int SrNo { get; set; }

    public string ServiceType { get; set; }

    public string Origin { get; set; }

    public string Destination { get; set; }

    public int? DisplayNo { get; set; }

    /// <summary>
    /// IsSystem, IsExclude and IsActive are plain bool, so an unset value cannot be told apart from
    /// false.
    /// </summary>
    public bool IsSystem { get; set; }

    public bool IsExclude { get; set; }

    public bool IsActive { get; set; }

    public string FlightType { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public DateTime? DeptDate { get; set; }

    public DateTime? ReturnDate { get; set; }

    public int? AddDays { get; set; }

    public int? AddDaysDepa { get; set; }

    public decimal? PriceBaseCurrency { get; set; }

    /// <summary>
    /// AmountFrom is kept as a string, separate from the numeric PriceBaseCurrency above, and
    /// nothing here converts between the two.
    /// </summary>
    public string AmountFrom { get; set; }

    public int? NoofPax { get; set; }

    public string Image { get; set; }

    public string SearchUrl { get; set; }

    public string HotelName { get; set; }

    public string HotelCode { get; set; }

    public int LanguageId { get; set; }

    public string DestinationFor { get; set; }

    public string ViaLocation_1 { get; set; }

    public string ViaLocation_2 { get; set; }

    public string ViaLocation_3 { get; set; }

    public string ViaLocation_4 { get; set; }

    public string ViaLocation_5 { get; set; }

    /// <summary>
    /// Each via slot pairs with a MinNights and a MaxNights value of the same number. Nothing here
    /// checks that the minimum is not above the maximum.
    /// </summary>
    public int? Vialocation_1_MinNights { get; set; }

    public int? Vialocation_2_MinNights { get; set; }

    public int? Vialocation_3_MinNights { get; set; }

    public int? Vialocation_4_MinNights { get; set; }

    public int? Vialocation_5_MinNights { get; set; }

    public int? Vialocation_1_MaxNights { get; set; }

    public int? Vialocation_2_MaxNights { get; set; }

    public int? Vialocation_3_MaxNights { get; set; }

    public int? Vialocation_4_MaxNights { get; set; }

    public int? Vialocation_5_MaxNights { get; set; }

    public bool IsFeatured { get; set; }

    /// <summary>
    /// Slots 6 to 9 follow the same pattern as slots 1 to 5.
    /// </summary>
    public string ViaLocation_6 { get; set; }

    public string ViaLocation_7 { get; set; }

    public string ViaLocation_8 { get; set; }

    public string ViaLocation_9 { get; set; }

    public int? Vialocation_6_MinNights { get; set; }

    public int? Vialocation_7_MinNights { get; set; }

    public int? Vialocation_8_MinNights { get; set; }

    public int? Vialocation_9_MinNights { get; set; }

    public int? Vialocation_6_MaxNights { get; set; }

    public int? Vialocation_7_MaxNights { get; set; }

    public int? Vialocation_8_MaxNights { get; set; }

    public int? Vialocation_9_MaxNights { get; set; }
}
