/*
 * Maps a city and country to supplier-side codes and names. HotelCount is typed as a string, so
 * callers must parse it before doing arithmetic.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelCityDataBySupplierResult
{
    public string CityName { get; set; } = null!;

    public string CountryName { get; set; } = null!;

    public string SupplierCityCode { get; set; } = null!;

    public string SupplierCountryCode { get; set; } = null!;

    public string SupplierCityName { get; set; } = null!;

    public string SupplierCountryName { get; set; } = null!;

    public string HotelCount { get; set; } = null!;
}
