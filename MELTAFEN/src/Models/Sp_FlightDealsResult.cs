/*
 * Plain data holder with no logic, with the same member names and types as Sp_DealsResult: a
 * deal's text, route, dates, prices and up to nine via locations with night limits.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_FlightDealsResult
{
    public int SrNo { get; set; }

    public string ServiceType { get; set; }

    public string Origin { get; set; }

    public string Destination { get; set; }

    /// <summary>
    /// DisplayNo is nullable, so an unset display number stays null rather than zero.
    /// </summary>
    public int? DisplayNo { get; set; }

    public bool IsSystem { get; set; }

    public bool IsExclude { get; set; }

    public bool IsActive { get; set; }

    public string FlightType { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public DateTime? DeptDate { get; set; }

    public DateTime? ReturnDate { get; set; }

    /// <summary>
    /// AddDays and AddDaysDepa are nullable ints, and nothing here applies them to DeptDate or
    /// ReturnDate.
    /// </summary>
    public int? AddDays { get; set; }

    public int? AddDaysDepa { get; set; }

    public decimal? PriceBaseCurrency { get; set; }

    public string AmountFrom { get; set; }

    public int? NoofPax { get; set; }

    public string Image { get; set; }

    public string SearchUrl { get; set; }

    public string HotelName { get; set; }

    public string HotelCode { get; set; }

    /// <summary>
    /// LanguageId is non-nullable, so an unset value reads as zero.
    /// </summary>
    public int LanguageId { get; set; }

    public string DestinationFor { get; set; }

    public string ViaLocation_1 { get; set; }

    public string ViaLocation_2 { get; set; }

    public string ViaLocation_3 { get; set; }

    public string ViaLocation_4 { get; set; }

    public string ViaLocation_5 { get; set; }

    /// <summary>
    /// Each via slot has matching MinNights and MaxNights entries of the same number, and no check
    /// here keeps the minimum at or below the maximum.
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
    /// Slots 6 to 9 repeat the pattern of slots 1 to 5.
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
