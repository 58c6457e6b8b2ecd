/*
 * Holds one product benefit row for a LanguageId: benefit, group and product each have a base name
 * and a _Lang name, and Benifit_Value is kept as text.
 */
namespace MELTAFEN.Models;

public partial class Backup_Product_BenifitDetails
{
    public short InsBenifitId { get; set; }

    public int LanguageId { get; set; }

    public string? SrName { get; set; }

    public string? BenifitName_Lang { get; set; }

    public string? Benifit_Value { get; set; }

    public string? GroupName_Lang { get; set; }

    public string? ProductName_Lang { get; set; }

    public string? BenifitName { get; set; }

    public string? GroupName { get; set; }

    public string? ProductName { get; set; }
}
