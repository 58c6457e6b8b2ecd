using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using TalviNex.Model;

namespace ZendeFen.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// The travellers pages' sign-in, answered in the page's terms: "false_UserNamePasswordRequire"
        /// for an empty field, "false_WrongUser" when the login (Login Index, which signs the user in)
        /// refuses (its page with a message; its redirect to the login page for an account deactivated
        /// for inactivity, or away for a blocked IP), "true" otherwise.
        /// </summary>
        [HttpPost]
        public JsonResult Login(UserLogin objUserLogin)
        {
            if (string.IsNullOrEmpty(objUserLogin.UserName) || string.IsNullOrEmpty(objUserLogin.Password))
            {
                return Json("false_UserNamePasswordRequire");
            }
            LoginController login = ActivatorUtilities.CreateInstance<LoginController>(HttpContext.RequestServices);
            login.ControllerContext = ControllerContext;
            ActionResult result = login.Index(objUserLogin);
            return Json(result is ViewResult view && view.ViewData["errormsg"] != null || result is RedirectResult { Url: "~/Login" or "http://www.google.co.in/" } ? "false_WrongUser" : "true");
        }
    }
}
