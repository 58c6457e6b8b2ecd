using System;
using Microsoft.AspNetCore.Http;
using TalviNex;
using VALDEDOR;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// Fills the search form's supplier dropdown with the flight suppliers active for the
        /// logged-in user, as the back office's manual template editor does.
        /// </summary>
        private void FillDropdown()
        {
            ViewBag.ManualSupplierData = CommonBL.GetActiveSupplier_Flight(Convert.ToInt32(HttpContext.Session.GetString(En_Session.UserIdSession.ToString())));
        }
    }
}
