/*
 * Carries one service-fee rule row for packages: service type, target list, nullable sale, travel
 * and booking-day windows, flat and percentage amounts overall and per passenger type, a
 * passenger-count range, and audit fields. The class only carries values; it does not apply any
 * rule.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_GetAppliedPackageserviceRuleResult
{
    /// <summary>
    /// The id is a short, which caps its values at 32,767.
    /// </summary>
    public short ServiceRuleId { get; set; }

    public string ServiceType { get; set; }

    public string AppliedTo { get; set; }

    public DateTime? SaleDateFrom { get; set; }

    public DateTime? SaleDateTo { get; set; }

    public DateTime? TravelDateFrom { get; set; }

    public DateTime? TravelDateTo { get; set; }

    public int? BookFromDays { get; set; }

    public int? BookToDays { get; set; }

    public string SlabApplyOn { get; set; }

    /// <summary>
    /// decimal(13, 5) gives 8 whole digits and 5 decimals. Every money and percentage column in
    /// this class uses it.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Amount { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Percentage { get; set; }

    public string ApplyOn { get; set; }

    public string ServiceFeeType { get; set; }

    public string Remarks { get; set; }

    public int? ExecutionSequence { get; set; }

    public bool IsActive { get; set; }

    public string CreatedBy { get; set; }

    /// <summary>
    /// CreatedOn is required, while ModifiedOn stays nullable for rows that were never modified.
    /// </summary>
    public DateTime CreatedOn { get; set; }

    public string ModifiedBy { get; set; }

    public DateTime? ModifiedOn { get; set; }

    public string CreatedIPAddress { get; set; }

    public string ModifiedIPAddress { get; set; }

    public string ApplicableType { get; set; }

    public bool? IsRetain { get; set; }

    public string AppliedTo_List { get; set; }

    /// <summary>
    /// The ADT and CHD columns name their columns explicitly. The INF columns further down have no
    /// explicit name and map by their property names.
    /// </summary>
    [Column("ADTPercentage", TypeName = "decimal(13, 5)")]
    public decimal? ADTPercentage { get; set; }

    [Column("ADTAmount", TypeName = "decimal(13, 5)")]
    public decimal? ADTAmount { get; set; }

    [Column("CHDPercentage", TypeName = "decimal(13, 5)")]
    public decimal? CHDPercentage { get; set; }

    [Column("CHDAmount", TypeName = "decimal(13, 5)")]
    public decimal? CHDAmount { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? INFPercentage { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? INFAmount { get; set; }

    /// <summary>
    /// FromPax and ToPax are nullable passenger-count bounds. Either may be null, and nothing here
    /// checks their order.
    /// </summary>
    public int? FromPax { get; set; }

    public int? ToPax { get; set; }

    public string PSName { get; set; }
}
