using System.Collections.Generic;
using TalviNex.Hotel;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// The hotel-content (Giata) service's list of hotels whose content id moved to another id,
    /// read through HotelSupplierHttp from Giata_URL + "/MovedHotels".
    /// </summary>
    public class GiataMovedHotelSync
    {
        public List<GiataMovedHotelDto> FetchMovedHotels()
        {
            return HotelSupplierHttp.Post<List<GiataMovedHotelDto>>("Giata", "MovedHotels", new { });
        }
    }
}
