using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Model;
using ZendeFen.Models;

namespace ZendeFen.Areas.Authentication.Controllers
{
    /// <summary>
    /// The second factor of an admin's login: the login sends an admin whose verification state
    /// (VerificationViewModel, set by LoginController.GenerateVerification) is not verified here
    /// (Authentication/Verification/Authenticator), and BaseController sends such a session to
    /// ~/Authentication. A code of the user's authenticator app marks the state verified.
    /// </summary>
    [Area("Authentication")]
    [Route("Authentication")]
    [Route("Authentication/Verification/Authenticator")]
    public class VerificationController : Controller
    {
        private readonly UserManager<CoreIdentityUser> userManager;

        public VerificationController(UserManager<CoreIdentityUser> userManager)
        {
            this.userManager = userManager;
        }

        /// <summary>The code form; a user with no authenticator key yet gets one to add to the app.</summary>
        [HttpGet]
        public ActionResult Authenticator()
        {
            CoreIdentityUser user = LoggingInUser();
            if (user == null)
                return RedirectToAction("Index", "Login", new { area = "" });
            if (string.IsNullOrEmpty(userManager.GetAuthenticatorKeyAsync(user).Result))
            {
                userManager.ResetAuthenticatorKeyAsync(user).Wait();
                ViewBag.SharedKey = userManager.GetAuthenticatorKeyAsync(user).Result;
            }
            return View();
        }

        [HttpPost]
        public ActionResult Authenticator(string Code)
        {
            CoreIdentityUser user = LoggingInUser();
            if (user == null)
                return RedirectToAction("Index", "Login", new { area = "" });
            if (!string.IsNullOrEmpty(Code) && userManager.VerifyTwoFactorTokenAsync(user, userManager.Options.Tokens.AuthenticatorTokenProvider, Code.Replace(" ", "")).Result)
            {
                VerificationViewModel model = SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString()) ?? new VerificationViewModel();
                model.IsVerify2FA = true;
                SessionHelper.SetObjectAsJson(En_Session.VerificationViewModel.ToString(), model);
                SessionHelper.SetObjectAsJson(En_Session.En_Session_VeifyAuth.ToString(), model);
                return RedirectToAction("Index", "Home", new { area = "Admin" });
            }
            ViewBag.errormsg = "Invalid code.";
            return View();
        }

        /// <summary>The user the login put in session (UserNameSession).</summary>
        private CoreIdentityUser LoggingInUser()
        {
            string userName = HttpContext.Session.GetString(En_Session.UserNameSession.ToString());
            return string.IsNullOrEmpty(userName) ? null : userManager.FindByNameAsync(userName).Result;
        }
    }
}
