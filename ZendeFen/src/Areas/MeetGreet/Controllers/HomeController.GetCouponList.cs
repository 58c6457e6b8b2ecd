using Microsoft.AspNetCore.Mvc;
using TalviNex;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    public partial class HomeController
    {
        /// <summary>The travellers page's coupon autocomplete: the active meet and greet coupon codes.</summary>
        [HttpPost]
        public JsonResult GetCouponList(string term)
        {
            return VALDEDOR.CouponCodeMasterBL.FetchCouponCode(term, En_STP_Module.MeetGreet.ToString());
        }
    }
}
