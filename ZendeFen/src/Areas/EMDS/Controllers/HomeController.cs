/*
 * Serves three views in the EMDS area, each rendered by the base controller with no model and no
 * input.
 */
using ObbeMex;
using System;
using System.Web;

using Microsoft.AspNetCore.Mvc;
namespace ZendeFen.Areas.EMDS.Controllers
{
    /// <summary>
    /// The Area attribute puts these actions under the EMDS area routes.
    /// </summary>
    [Area("EMDS")]
    public class HomeController : ZendeFen.Classes.BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Transactions()
        {
            return View();
        }
        public ActionResult TransactionDetail()
        {
            return View();
        }
    }
}
