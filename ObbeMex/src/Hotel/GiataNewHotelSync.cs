using System.Collections.Generic;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// The hotel-content (Giata) service's new and changed hotel properties with each supplier's
    /// code, read through HotelSupplierHttp from Giata_URL + "/NewHotels".
    /// </summary>
    public class GiataNewHotelSync
    {
        public List<GiataHotelPropertyDto> FetchNewHotels()
        {
            return HotelSupplierHttp.Post<List<GiataHotelPropertyDto>>("Giata", "NewHotels", new { });
        }
    }
}
