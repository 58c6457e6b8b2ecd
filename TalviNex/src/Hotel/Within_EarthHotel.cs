/*
 * Holds one hotel's code, position, name, address, star rating and city name, all as strings. The
 * copy constructor duplicates each field.
 */
namespace TalviNex.Hotel;

public class Within_EarthHotel
{
    public  string HotelCode { get; set; }
    public string Longitude { get; set; }
    public string Latitude { get; set; }
    public string HotelName { get; set; }
    public string Address { get; set; }
    public string StarRating { get; set; }
    public string CityName { get; set; }

    public Within_EarthHotel()
    {

    }

    /// <summary>
    /// The copy shares only immutable strings with the source. Passing null throws
    /// NullReferenceException.
    /// </summary>
    public Within_EarthHotel(Within_EarthHotel objWithinEarth)
    {
        HotelCode = objWithinEarth.HotelCode;
        Longitude = objWithinEarth.Longitude;
        Latitude = objWithinEarth.Latitude;
        HotelName = objWithinEarth.HotelName;
        Address = objWithinEarth.Address;
        StarRating = objWithinEarth.StarRating;
        CityName = objWithinEarth.CityName;
    }



}
