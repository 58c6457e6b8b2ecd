/*
 * Holds a supplier city name and code with the supplier country code, all required strings.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchAllSupplierCityBySupplierAndCountryResult
{
    public string SupplierCityName { get; set; } = null!;

    public string SupplierCityCode { get; set; } = null!;

    public string SupplierCountryCode { get; set; } = null!;
}
