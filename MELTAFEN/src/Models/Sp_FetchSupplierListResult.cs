/*
 * Plain data holder with no logic.
 */
namespace MELTAFEN.Models;

public class Sp_FetchSupplierListResult
{
    public int SupplierId { get; set; }

    public string SupplierName { get; set; }

    public string ConfigName { get; set; }

    /// <summary>
    /// IsActive is a string while Active is a nullable bool. This class keeps both and does not
    /// relate them.
    /// </summary>
    public string IsActive { get; set; }

    public string BackOfficeId { get; set; }

    public string BackOfficeType { get; set; }

    public bool? Active { get; set; }

    public string SystemSupplier { get; set; }

    public string DisplayforManual { get; set; }

    public bool ManualforFlight { get; set; }

    public bool ManualforHotel { get; set; }
}
