using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Controllers
{
    public partial class HomeController
    {
        /// <summary>The travellers pages' sign-in: the user name and password go on, posted, to the login (Login Index).</summary>
        [HttpPost]
        public ActionResult Login()
        {
            return RedirectToActionPreserveMethod("Index", "Login");
        }
    }
}
