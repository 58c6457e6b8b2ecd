/*
 * Carries one visa service-fee rule row: target, country, visa type and coupon, adult and child
 * flat amounts, percentages and sale amounts, an execution order, flags and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_GetAppliedVisaserviceRuleResult
{
    public int VisaServiceid { get; set; }

    public string AppliedTo { get; set; }

    public string AppliedtoList { get; set; }

    public string Country { get; set; }

    public string VisaType { get; set; }

    public string CouponCode { get; set; }

    public string SFtype { get; set; }

    /// <summary>
    /// Amount and Percentage use decimal(13, 5), but the sale amounts use decimal(18, 2), which
    /// rounds them to two decimals with up to 16 whole digits.
    /// </summary>
    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Amount { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? VisaSaleAmount { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? ChildVisaSaleAmount { get; set; }

    public string BrandId { get; set; }

    [Column(TypeName = "decimal(13, 5)")]
    public decimal? Percentage { get; set; }

    /// <summary>
    /// The spelling ExcecutionSequance must stay as it is, because it is matched to the column by
    /// name unless a mapping is added.
    /// </summary>
    public int? ExcecutionSequance { get; set; }

    /// <summary>
    /// The child percentage and amount use decimal(18, 5), which allows 13 whole digits, a wider
    /// range than the adult Amount and Percentage columns.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? ChildPercentage { get; set; }

    [Column(TypeName = "decimal(18, 5)")]
    public decimal? ChildAmount { get; set; }

    public string ServiceApplicableType { get; set; }

    public string CreatedBy { get; set; }

    public DateTime? CreatedOn { get; set; }

    public string ModifyBy { get; set; }

    public DateTime? ModifyOn { get; set; }

    public string CreateIP { get; set; }

    public string ModifyIP { get; set; }

    public bool? IsRetain { get; set; }

    public bool? IsActive { get; set; }

    public string Remarks { get; set; }
}
