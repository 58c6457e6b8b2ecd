/*
 * Serves the Admin area's HelperUtility index view through the default view lookup, with
 * AdminBaseController as the base controller.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class HelperUtilityController : AdminBaseController
    {
        // GET: /Admin/HelperUtility/
        public ActionResult Index()
        {
            return View();
        }
    }
}
