/*
 * Pairs an int CityId with a required CityName string.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelCityByIdResult
{
    public int CityId { get; set; }

    public string CityName { get; set; } = null!;
}
