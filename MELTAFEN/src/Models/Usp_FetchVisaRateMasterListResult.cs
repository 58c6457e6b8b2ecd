/*
 * Carries one row of visa rate data: numeric codes paired with display names, adult and child
 * money amounts, and an active flag. Every money column is mapped to a fixed SQL decimal type.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class Usp_FetchVisaRateMasterListResult
{
    public int Id { get; set; }

    public int? VisaType { get; set; }

    public string VisaTypeName { get; set; }

    public string Supplier { get; set; }

    public string SupplierName { get; set; }

    public int? NationalityGroup { get; set; }

    public string NationalityGroupName { get; set; }

    /// <summary>
    /// decimal(13, 2) keeps 13 digits, 2 of them after the point, so the largest value is
    /// 99,999,999,999.99. The deposit and VAT columns below, adult and child, use the same type.
    /// </summary>
    [Column(TypeName = "decimal(13, 2)")]
    public decimal? Cost { get; set; }

    [Column(TypeName = "decimal(13, 2)")]
    public decimal? DepositAmt { get; set; }

    [Column("InputVAT", TypeName = "decimal(13, 2)")]
    public decimal? InputVAT { get; set; }

    [Column(TypeName = "decimal(13, 2)")]
    public decimal? ChildCost { get; set; }

    [Column(TypeName = "decimal(13, 2)")]
    public decimal? ChildDepositAmt { get; set; }

    [Column("ChildInputVAT", TypeName = "decimal(13, 2)")]
    public decimal? ChildInputVAT { get; set; }

    public bool? IsActive { get; set; }
}
