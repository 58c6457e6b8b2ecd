/*
 * Carries one service-fee rule row for air bookings. It holds filters (fare class, country, city,
 * airline, PCC, flight number, via points, source zone), nullable validity windows by sale date,
 * travel date and booking days, and slab bounds. It also carries flat and percentage amounts, both
 * overall and split per passenger type, plus a currency code and rate. Nothing in this class picks
 * one amount over another or checks the ranges; it only carries the columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_GetAppliedAirserviceRuleResult
{
    /// <summary>
    /// The id is a short, so its values stay within -32,768 to 32,767.
    /// </summary>
    public short ServiceRuleId { get; set; }

    public short? ServiceRuleTypeId { get; set; }

    public string AppliedTo_Type { get; set; }

    /// <summary>
    /// The _List and List-named columns hold each list in one string. This class does not split
    /// them, so callers must parse the format.
    /// </summary>
    public string AppliedTo_List { get; set; }

    public string FareClassList { get; set; }

    public string CountryCode { get; set; }

    public string CityCodeList { get; set; }

    public string AirlineCodeList { get; set; }

    public string SFType { get; set; }

    /// <summary>
    /// Amount and Percentage are both nullable and sit side by side. Either one or both may be null
    /// in a row.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Amount { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Percentage { get; set; }

    public bool IsActive { get; set; }

    public bool? IsDealcode { get; set; }

    public string TripTypeRuleId_List { get; set; }

    public string ApplyOn { get; set; }

    public bool? IsRetain { get; set; }

    public int? ExecutionSequence { get; set; }

    public int? ZoneId { get; set; }

    public string FareBasisCode { get; set; }

    public string JourneyType { get; set; }

    /// <summary>
    /// FromAmount and ToAmount are nullable bounds, so either end of the slab can be open. Neither
    /// this class nor its mapping requires FromAmount to be no greater than ToAmount.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal? FromAmount { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? ToAmount { get; set; }

    public string SlabApplyOn { get; set; }

    public string Supplier { get; set; }

    public string CouponCode { get; set; }

    public string RBD_Code { get; set; }

    public string Deal_Code { get; set; }

    /// <summary>
    /// Each date window comes as a nullable From/To pair. A null end leaves that side of the window
    /// unbounded in the data.
    /// </summary>
    public DateTime? SaleDateFrom { get; set; }

    public DateTime? SaleDateTo { get; set; }

    public DateTime? TravelDateFrom { get; set; }

    public DateTime? TravelDateTo { get; set; }

    /// <summary>
    /// BookFromDays and BookToDays are nullable whole-day counts and, like the dates, carry no
    /// ordering check here.
    /// </summary>
    public int? BookFromDays { get; set; }

    public int? BookToDays { get; set; }

    public string FlightNo { get; set; }

    public string SourceCountryCode { get; set; }

    public string SourceCityCode { get; set; }

    public int? SourceZone { get; set; }

    public string CreatedBy { get; set; }

    /// <summary>
    /// CreatedOn is a non-nullable DateTime, so every row must carry it. ModifiedOn is nullable and
    /// stays empty for rows that were never modified.
    /// </summary>
    public DateTime CreatedOn { get; set; }

    public string ModifiedBy { get; set; }

    public DateTime? ModifiedOn { get; set; }

    public string CreatedIPAddress { get; set; }

    public string ModifiedIPAddress { get; set; }

    public string PCC { get; set; }

    public string ValidatingAirlineList { get; set; }

    public string TourCode { get; set; }

    public string PricingType { get; set; }

    public string ViaCountryCode { get; set; }

    public string ViaCityCode { get; set; }

    public int? CustomerGroupID { get; set; }

    public string Remarks { get; set; }

    public string ApplicableType { get; set; }

    /// <summary>
    /// The ADT, CHD and INF amount and percentage columns name their columns explicitly and share
    /// decimal(13, 5) with the overall Amount and Percentage.
    /// </summary>
    [Column("ADTAmount", TypeName = "decimal(13, 5)")]
    public decimal? ADTAmount { get; set; }

    [Column("CHDAmount", TypeName = "decimal(13, 5)")]
    public decimal? CHDAmount { get; set; }

    [Column("INFAmount", TypeName = "decimal(13, 5)")]
    public decimal? INFAmount { get; set; }

    [Column("ADTPercentage", TypeName = "decimal(13, 5)")]
    public decimal? ADTPercentage { get; set; }

    [Column("CHDPercentage", TypeName = "decimal(13, 5)")]
    public decimal? CHDPercentage { get; set; }

    [Column("INFPercentage", TypeName = "decimal(13, 5)")]
    public decimal? INFPercentage { get; set; }

    public string CurrencyCode { get; set; }

    /// <summary>
    /// CurrencyRate is non-nullable. With decimal(13, 5), a rate such as 0.27225 keeps all five
    /// decimals, and the whole part can have at most 8 digits.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal CurrencyRate { get; set; }

    public int? A2AManualTemplateGroupID { get; set; }

    public int? MultiSupplierId { get; set; }
}
