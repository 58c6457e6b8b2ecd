/*
 * Holds one hotel's code, position, chain, name, star rating and city code, with every value kept
 * as a string. The copy constructor copies each field.
 */
namespace TalviNex.Hotel;

public class TravelPort_Hotel
{
    public string HotelCode { get; set; }
    public string Longitude { get; set; }
    public string Latitude { get; set; }
    public string ChainCode { get; set; }
    public string HotelName { get; set; }
    public string StarRating { get; set; }
    public string CityCode { get; set; }



    public TravelPort_Hotel()
    {

    }

    /// <summary>
    /// Strings are immutable, so the copy is independent of the source. A null argument throws
    /// NullReferenceException.
    /// </summary>
    public TravelPort_Hotel(TravelPort_Hotel objTravelPort_Hotel)
    {
        HotelCode = objTravelPort_Hotel.HotelCode;
        Longitude = objTravelPort_Hotel.Longitude;
        Latitude = objTravelPort_Hotel.Latitude;
        ChainCode = objTravelPort_Hotel.ChainCode;
        HotelName = objTravelPort_Hotel.HotelName;
        StarRating = objTravelPort_Hotel.StarRating;
        CityCode = objTravelPort_Hotel.CityCode;
    }



}
