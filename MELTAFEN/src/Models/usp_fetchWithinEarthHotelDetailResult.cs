/*
 * Carries basic hotel details: code, city, name, address, coordinates and star rating.
 */
namespace MELTAFEN.Models;

public class usp_fetchWithinEarthHotelDetailResult
{
    public string HotelCode { get; set; }

    public string CityName { get; set; }

    public string HotelName { get; set; }

    /// <summary>
    /// Longitude and Latitude are strings and need parsing before numeric use.
    /// </summary>
    public string Longitude { get; set; }

    public string Latitude { get; set; }

    public string Address { get; set; }

    /// <summary>
    /// StarRating is a nullable int, so an unrated hotel comes back as null.
    /// </summary>
    public int? StarRating { get; set; }
}
