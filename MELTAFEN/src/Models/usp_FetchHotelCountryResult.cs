/*
 * Holds a required CountryCode with an optional CountryName that may be null.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelCountryResult
{
    public string? CountryName { get; set; }

    public string CountryCode { get; set; } = null!;
}
