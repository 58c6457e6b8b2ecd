using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Models;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// The Identity services the account pieces use (CreateNewUser sets the user name and e-mail
    /// through the stores), LogOff, and InitializeController for a controller built by hand.
    /// </summary>
    public partial class HomeController : Controller
    {
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IUserStore<CoreIdentityUser> userStore;
        private readonly IUserEmailStore<CoreIdentityUser> emailStore;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;

        public HomeController(UserManager<CoreIdentityUser> userManager, IUserStore<CoreIdentityUser> userStore, IHttpContextAccessor httpContextAccessor, SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.userStore = userStore;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
            emailStore = (IUserEmailStore<CoreIdentityUser>)userStore;
        }

        /// <summary>Signs the user out, clears the session (and its active-session entry) and goes back to the login page.</summary>
        public ActionResult LogOff(string fromWhere = "")
        {
            signInManager.SignOutAsync().Wait();
            VALDEDOR.CommonBL.Clear_All_Sessions(false);
            HttpContext.Session.Clear();
            return RedirectToAction("Index", "Login", new { area = "" });
        }

        public void InitializeController(HttpContext context)
        {
            ControllerContext.HttpContext = context;
        }
    }
}
