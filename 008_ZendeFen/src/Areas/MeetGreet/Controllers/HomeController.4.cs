using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using ObbeMex;
using STPSessionHelper;
using TalviNex;
using TalviNex.MeetGreet;
using VALDEDOR.MeetGreet;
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

        /// <summary>
        /// The search page's request asked at the meet-and-greet supplier; MeetGreetSearchBL keeps
        /// the request and the priced offers in session. "Success", or the reason it failed.
        /// </summary>
        public string Search(MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            try
            {
                MeetGreetSearchBL.Search_MeetGreet(objMeetGreet_Search_RQ);
                return "Success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>The offers the last search kept: the page the travellers step goes back to.</summary>
        public ActionResult Result()
        {
            return RenderView("Result", "Result", SessionHelper.GetObjectFromJson<List<MeetGreet_Search_Result>>(En_Session.MeetGreet_Search_Result.ToString()));
        }
    }
}
