using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Controllers
{
    public partial class LoginController
    {
        /// <summary>The forgotten-password mail's link: the reset page (Home ForgetPasswordLink) checks the key.</summary>
        public ActionResult OneTimeForgetPasswordLink(string Email, string Key)
        {
            return RedirectToAction("ForgetPasswordLink", "Home", new { Email, Key });
        }
    }
}
