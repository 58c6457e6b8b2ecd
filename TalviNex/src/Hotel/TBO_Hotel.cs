/*
 * Pairs a hotel code with an image URL, copyable field by field.
 */
namespace TalviNex.Hotel;

public class TBO_Hotel
{
    public string HotelCode { get; set; }
    public string ImgUrl { get; set; }

    public TBO_Hotel()
    {

    }

    public TBO_Hotel(TBO_Hotel objTBOHotel)
    {
        HotelCode = objTBOHotel.HotelCode;
        ImgUrl = objTBOHotel.ImgUrl;
    }



}
