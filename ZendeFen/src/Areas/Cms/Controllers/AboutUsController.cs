/*
 * Serves the CMS About Us page by loading the page record keyed "AboutUs" in the session's
 * language, passing its meta fields through ViewBag and rendering the "AboutUs" view, or
 * redirecting to the relative path "Home" when no record comes back.
 */
using VALDEDOR.CMS;
using MELTAFEN.Models;
using System;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Http;
using TalviNex;

namespace ZendeFen.Areas.Cms.Controllers
{
    [Area("Cms")]
    public class AboutUsController : BaseController
    {
        public ActionResult Index()
        {
            Cms_Pages obj = new Cms_Pages();
            // A missing session value reads as null, which Convert.ToInt32 turns into 0, so the
            // lookup then runs with language id 0.
            obj = new PagesBAL().FetchByKey("AboutUs", Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
            if (obj != null)
            {
                ViewBag.MetaDescription = obj.MetaDescription;
                ViewBag.MetaKeywords = obj.MetaTag;
                ViewBag.MetaTitle = obj.MetaTitle;
                return View("AboutUs", obj);
            }
            return Redirect("Home");
        }
    }
}
