using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.WebService;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        /// <summary>The flight search page.</summary>
        public ActionResult Index()
        {
            return RenderView("Search", "Index", new AirSearch());
        }

        /// <summary>The results page: the results the last search kept, first page; no search goes back to the search page.</summary>
        public ActionResult Result()
        {
            List<AirResult> lstAirResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AirResultLists.ToString());
            if (lstAirResult == null)
            {
                return RedirectToAction("Index", "Home");
            }
            return View("Result/_Results", AirSearchBL.ResultPaging(lstAirResult));
        }

        /// <summary>The travellers page of the chosen result (session completeDetails, else AirResult); none goes back to the search page.</summary>
        public ActionResult Travellers()
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.completeDetails.ToString())
                ?? SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            if (objAirResult == null)
            {
                return RedirectToAction("Index", "Home");
            }
            return View("Travellers/Travellers", objAirResult);
        }
    }
}
