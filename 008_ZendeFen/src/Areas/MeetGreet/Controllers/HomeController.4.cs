using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using ObbeMex;
using TalviNex;
using ZendeFen.Classes;
using ZentaVik;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// The search form's lists: adults from 1, children and infants from 0, up to the
        /// MISC_MaxAdultAllow / MISC_MaxChildrenAllow settings (4 when empty), and the service
        /// types (arrival, departure, transit).
        /// </summary>
        private void FillDropdown()
        {
            short maxAdult = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxAdultAllow")) ? "4" : Shared.Value("MISC_MaxAdultAllow"));
            short maxChildren = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxChildrenAllow")) ? "4" : Shared.Value("MISC_MaxChildrenAllow"));
            ViewBag.Adult = STPFunctions.FetchInteger16List(1, maxAdult);
            ViewBag.Children = STPFunctions.FetchInteger16List(0, maxChildren);
            ViewBag.Infant = STPFunctions.FetchInteger16List(0, maxAdult);
            ViewBag.Service = Enum.GetNames(typeof(En_MeetGreetFlightType)).Select(s => new SelectListItem { Text = s, Value = s }).ToList();
        }
    }
}
