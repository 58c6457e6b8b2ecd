/*
 * Hotel detail row with an int ID plus city, hotel, category and star rating fields, all required
 * strings. StarRating is text, so numeric comparisons need parsing first.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchTripathonHotelDetailsResult
{
    public int ID { get; set; }

    public string CityCode { get; set; } = null!;

    public string CityName { get; set; } = null!;

    public string HotelCode { get; set; } = null!;

    public string HotelName { get; set; } = null!;

    public string ProviderCategory { get; set; } = null!;

    public string Category { get; set; } = null!;

    public string StarRating { get; set; } = null!;
}
