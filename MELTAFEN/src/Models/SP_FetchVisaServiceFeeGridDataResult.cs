/*
 * Plain settable data holder with no logic. Its Column attributes, from the DataAnnotations schema
 * namespace, fix the column name and SQL decimal precision for the six money and rate values.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class SP_FetchVisaServiceFeeGridDataResult
{
    public string Remarks { get; set; }

    public int VisaServiceid { get; set; }

    public string AppliedTo { get; set; }

    public string AppliedtoList { get; set; }

    public int? CustomerGroupID { get; set; }

    public string Customer { get; set; }

    public string Country { get; set; }

    public string VisaType { get; set; }

    public string SFtype { get; set; }

    public int? NationalityGroupID { get; set; }

    public string Nationality { get; set; }

    public string ServiceApplicableType { get; set; }

    /// <summary>
    /// decimal(13,5) allows eight integer digits and five fractional digits, so 12345678.12345 fits
    /// but 123456789 does not.
    /// </summary>
    [Column("Amount", TypeName = "decimal(13,5)")]
    public decimal? Amount { get; set; }

    [Column("Percentage", TypeName = "decimal(13,5)")]
    public decimal? Percentage { get; set; }

    /// <summary>
    /// The child values use decimal(18,5), which is wider than the decimal(13,5) used for the adult
    /// Amount and Percentage.
    /// </summary>
    [Column("ChildAmount", TypeName = "decimal(18,5)")]
    public decimal? ChildAmount { get; set; }

    [Column("ChildPercentage", TypeName = "decimal(18,5)")]
    public decimal? ChildPercentage { get; set; }

    /// <summary>
    /// The two sale amounts keep only two fractional digits.
    /// </summary>
    [Column("VisaSaleAmount", TypeName = "decimal(18,2)")]
    public decimal? VisaSaleAmount { get; set; }

    [Column("ChildVisaSaleAmount", TypeName = "decimal(18,2)")]
    public decimal? ChildVisaSaleAmount { get; set; }

    public bool? IsActive { get; set; }
}
