using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController
    {
        /// <summary>The room-name autocomplete of the room list: names of the session's rooms matching the term.</summary>
        [HttpPost]
        public JsonResult GetRoomName(string term)
        {
            return VALDEDOR.Hotel.HotelCommonBL.FetchRoomNameList(term);
        }
    }
}
