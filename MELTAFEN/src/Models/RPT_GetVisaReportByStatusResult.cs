/*
 * Holds one row of a report result, with one property per result column. Column attributes give
 * the exact header text for columns whose names contain spaces. Properties without an attribute
 * bind to a column of the same name. The class is partial, so other members may be declared in
 * another part of it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public partial class RPT_GetVisaReportByStatusResult
{
    /// <summary>
    /// Not nullable, like BookDate and BookingId, so every row must carry a value in this column,
    /// because an int cannot hold NULL.
    /// </summary>
    public int PaxId { get; set; }

    /// <summary>
    /// The header has a space, which a C# identifier cannot contain, so the attribute supplies the
    /// real column name.
    /// </summary>
    [Column("User Group")]
    public string UserGroup { get; set; }

    public string User { get; set; }

    public string Branch { get; set; }

    public string Customer { get; set; }

    [Column("Book Date")]
    public DateTime BookDate { get; set; }

    public int BookingId { get; set; }

    [Column("Pax Name")]
    public string PaxName { get; set; }

    [Column("Gdrfad Status")]
    public string GdrfadStatus { get; set; }

    [Column("Supplier Status")]
    public string SupplierStatus { get; set; }

    /// <summary>
    /// decimal(15,5) allows 15 digits, 5 of them after the point, so the whole part can have at
    /// most 10 digits. For example, 1234567890.12345 fits and 12345678901 does not.
    /// </summary>
    [Column("Sale Amount", TypeName = "decimal(15,5)")]
    public decimal? SaleAmount { get; set; }

    public string Currency { get; set; }

    [Column("Document Number")]
    public string DocumentNumber { get; set; }

    /// <summary>
    /// Nullable, like the other visa dates below, so a row may leave this date empty.
    /// </summary>
    [Column("Document ExpireDate")]
    public DateTime? DocumentExpireDate { get; set; }

    [Column("Ticket No")]
    public string TicketNo { get; set; }

    [Column("Visa Marital Status")]
    public string VisaMaritalStatus { get; set; }

    [Column("Visa Religion")]
    public string VisaReligion { get; set; }

    [Column("Visa Education")]
    public string VisaEducation { get; set; }

    [Column("Visa Profession")]
    public string VisaProfession { get; set; }

    [Column("Visa Birth Country")]
    public string VisaBirthCountry { get; set; }

    [Column("Visa Birth Place")]
    public string VisaBirthPlace { get; set; }

    [Column("Visa Emirate")]
    public string VisaEmirate { get; set; }

    [Column("Visa Inside City")]
    public string VisaInsideCity { get; set; }

    [Column("Visa Inside Area")]
    public string VisaInsideArea { get; set; }

    [Column("Visa Current FileNo")]
    public string VisaCurrentFileNo { get; set; }

    [Column("Visa UIDNumber")]
    public string VisaUIDNumber { get; set; }

    [Column("Visa EnteredDate")]
    public DateTime? VisaEnteredDate { get; set; }

    [Column("Visa ExitedDate")]
    public DateTime? VisaExitedDate { get; set; }

    [Column("Visa Faith")]
    public string VisaFaith { get; set; }

    [Column("Visa ApplicationNo")]
    public string VisaApplicationNo { get; set; }

    [Column("Visa ReceiveDate")]
    public DateTime? VisaReceiveDate { get; set; }

    [Column("Visa ParentRefNo")]
    public string VisaParentRefNo { get; set; }

    /// <summary>
    /// This property has no attribute, so it binds to a column named exactly ImmigrationRVNo.
    /// </summary>
    public string ImmigrationRVNo { get; set; }
}
