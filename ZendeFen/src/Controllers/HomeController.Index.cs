using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        /// <summary>The home page (the callers' RedirectToAction("Index", "Home")), with the search form's lists.</summary>
        public ActionResult Index()
        {
            FillDropdown();
            return View();
        }
    }
}
