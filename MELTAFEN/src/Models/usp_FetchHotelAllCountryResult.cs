/*
 * Pairs an int CountryId with a required CountryName string.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelAllCountryResult
{
    public int CountryId { get; set; }

    public string CountryName { get; set; } = null!;
}
