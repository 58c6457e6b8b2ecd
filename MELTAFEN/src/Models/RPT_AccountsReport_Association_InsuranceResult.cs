/*
 * Holds one row of an insurance accounts report, with one property per result column. Column
 * attributes name the result column a property binds to where that name has spaces, such as
 * "Policy No"; unmarked properties bind by their own name. Nearly every member is nullable, so
 * empty cells come through as null.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class RPT_AccountsReport_Association_InsuranceResult
{

    [Column("Transaction Type")]
    public string? TransactionType { get; set; }

    public string? Type { get; set; }

    [Column("User Group")]
    public string? UserGroup { get; set; }

    public string? User { get; set; }

    public string? Branch { get; set; }

    public string? Customer { get; set; }

    [Column("Book Date")]
    public DateTime? BookDate { get; set; }

    [Column("Super PNR")]
    public long? SuperPNR { get; set; }

    /// <summary>
    /// Unlike most members, this is a non-nullable int, as is PolicyId, so a null in either column
    /// has no int value to bind to.
    /// </summary>
    [Column("Trasn No")]
    public int TrasnNo { get; set; }

    [Column("Pax Name")]
    public string? PaxName { get; set; }

    [Column("Policy Id")]
    public int PolicyId { get; set; }

    [Column("Policy No")]
    public string? PolicyNo { get; set; }
    [Column("Certificate No")]
    public string? CertificateNo { get; set; }
    
    public string? Product { get; set; }

    [Column("Area Of Cover")]
    public string? AreaOfCover { get; set; }
    
    public string? Duration { get; set; }

    /// <summary>
    /// PolicyExpiryDate is text, not a DateTime like BookDate, so any date comparison needs a parse
    /// first.
    /// </summary>
    [Column("Policy ExpiryDate")]
    public string? PolicyExpiryDate { get; set; }
    [Column("Sale Amount")]
    public decimal? SaleAmount { get; set; }
    
    public string? Currency { get; set; }
}
