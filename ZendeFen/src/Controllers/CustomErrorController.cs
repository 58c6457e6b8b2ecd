/*
 * Serves the shared error page at the CustomError route. The status code goes to the view, and
 * defaults to 500 when none is given. A fixed message goes with it, and any code other than 401,
 * 403, 404 or 500 gets the generic message.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Web;

namespace ZendeFen.Controllers
{
    public class CustomErrorController : Controller
    {
        [Route("CustomError")]
        public IActionResult Index(int code = 500)
        {
            ViewBag.StatusCode = code;
            switch (code)
            {
                case 404:
                    ViewBag.Message = "Page not found.";
                    break;
                case 401:
                    ViewBag.Message = "Unauthorized access.";
                    break;
                case 403:
                    ViewBag.Message = "Access denied.";
                    break;
                case 500:
                    ViewBag.Message = "Internal server error.";
                    break;
                default:
                    ViewBag.Message = "Oops! Something went wrong.";
                    break;
            }
            return View();
        }
    }
}
