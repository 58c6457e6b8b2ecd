using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Flight.Controllers
{
    /// <summary>
    /// The hand-made use by the partner APIs (new HomeController() then InitializeController with
    /// the API request's context), as the other area controllers have it.
    /// </summary>
    public partial class HomeController : BaseController
    {
        public void InitializeController(HttpContext context)
        {
            ControllerContext.HttpContext = context;
            ControllerContext.RouteData = context.GetRouteData();
        }
    }
}
