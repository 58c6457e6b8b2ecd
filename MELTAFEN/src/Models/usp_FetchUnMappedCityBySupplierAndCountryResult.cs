/*
 * Holds a numeric id paired with a city name string.
 */
namespace MELTAFEN.Models;

public class usp_FetchUnMappedCityBySupplierAndCountryResult
{
    public int STBEId { get; set; }

    public string STBECity { get; set; }
}
