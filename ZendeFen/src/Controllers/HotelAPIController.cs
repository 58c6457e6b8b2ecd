/*
 * Stores the injected identity, sign-in, configuration and HTTP-context services in read-only
 * fields so that actions of this controller, routed as api/HotelApi/{action}, can use them.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using ZendeFen.Models;

namespace ZendeFen.Controllers
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public partial class HotelApiController : ControllerBase
    {
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly SignInManager<CoreIdentityUser> signInManager;
        private readonly IConfiguration _configuration;
        private readonly IHttpContextAccessor httpContextAccessor;

        public HotelApiController(UserManager<CoreIdentityUser> userManager, IHttpContextAccessor httpContextAccessor, SignInManager<CoreIdentityUser> signInManager, IConfiguration _configuration)
        {
            this.userManager = userManager;
            // The parameter has the same name as the field, so without this. the value would be
            // assigned back to the parameter.
            this._configuration = _configuration;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }
    }
}
