/*
 * Holds one row of a quotation result that sets quoted price, sale price and their variation side
 * by side. The attributes map the spaced headers.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_Quotation_SaleResult
{
    public string Corporate { get; set; }

    [Column("Quote Date")]
    public DateTime? QuoteDate { get; set; }

    [Column("Issue Date")]
    public DateTime? IssueDate { get; set; }

    public string Consultant { get; set; }

    /// <summary>
    /// The attribute text must match the result's header exactly, including the spelling "Qutote".
    /// </summary>
    [Column("Qutote No")]
    public string QutoteNo { get; set; }

    public string Service { get; set; }

    [Column("Quote Price")]
    public decimal? QuotePrice { get; set; }

    [Column("Sale Price")]
    public decimal? SalePrice { get; set; }

    public decimal? Variation { get; set; }

    /// <summary>
    /// The name Variation is already taken by the amount above, so the "Variation %" column binds
    /// to Variation1.
    /// </summary>
    [Column("Variation %")]
    public decimal? Variation1 { get; set; }

    [Column("Quote Variation Remark")]
    public string QuoteVariationRemark { get; set; }
}
