/*
 * Visa rate row holding adult and child cost, input VAT and deposit amounts for a visa type and
 * supplier, plus a nationality group.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class usp_FetchApplicableVisaRatesResult
{
    public int Id { get; set; }

    public string VisaType { get; set; } = null!;

    public string Supplier { get; set; } = null!;

    /// <summary>
    /// decimal(13,2) allows at most 11 integer digits and 2 decimals, for example 12345678901.23.
    /// Null is also allowed for each amount.
    /// </summary>
    [Column("Cost", TypeName = "decimal(13,2)")]
    public decimal? Cost { get; set; }

    [Column("InputVAT", TypeName = "decimal(13,2)")]
    public decimal? InputVAT { get; set; }

    [Column("DepositAmt", TypeName = "decimal(13,2)")]
    public decimal? DepositAmt { get; set; }

    [Column("ChildCost", TypeName = "decimal(13,2)")]
    public decimal? ChildCost { get; set; }

    [Column("ChildInputVAT", TypeName = "decimal(13,2)")]
    public decimal? ChildInputVAT { get; set; }

    [Column("ChildDepositAmt", TypeName = "decimal(13,2)")]
    public decimal? ChildDepositAmt { get; set; }

    public string? NationalityGroup { get; set; }
}
