/*
 * Hotel detail row with city code, name, star rating and coordinates. Longitude and Latitude are
 * strings, so numeric use needs parsing. ChainCode is the only optional field.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchTravelPortHotelDetailResult
{
    public string CityCode { get; set; } = null!;

    public string HotelCode { get; set; } = null!;

    public string HotelName { get; set; } = null!;

    public string StarRating { get; set; } = null!;

    public string? ChainCode { get; set; }

    public string Longitude { get; set; } = null!;

    public string Latitude { get; set; } = null!;
}
