using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Models;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// The Identity services the sign-in pieces use, and the hand-made use by the partner APIs
    /// (new LoginController(...) then InitializeController with the API request's context).
    /// </summary>
    public partial class LoginController : Controller
    {
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;

        public LoginController(UserManager<CoreIdentityUser> userManager, IHttpContextAccessor httpContextAccessor, SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }

        public void InitializeController(HttpContext context)
        {
            ControllerContext.HttpContext = context;
        }
    }
}
