/*
 * Shows the CMS page keyed "Staycation" in the session language, setting its meta title,
 * description and keywords on ViewBag. It falls back to a redirect when no record is found.
 */
namespace ZendeFen.Areas.Cms.Controllers
{
    #region Using
    using System;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using VALDEDOR.CMS;
    using MELTAFEN.Models;
    using TalviNex;
    using ZendeFen.Classes;
    #endregion

    [Area("Cms")]
    public class StaycationController : BaseController
    {
        public ActionResult Index()
        {
            Cms_Pages pagesList = new Cms_Pages();
            pagesList = new PagesBAL().FetchByKey("Staycation", Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
            if (pagesList != null)
            {
                ViewBag.MetaDescription = pagesList.MetaDescription;
                ViewBag.MetaKeywords = pagesList.MetaTag;
                ViewBag.MetaTitle = pagesList.MetaTitle;
                // Unlike the other CMS page controllers, this one renders a view named
                // "Staycation" rather than "Index", so that view must exist.
                return View("Staycation", pagesList);
            }
            else
            {
                // "Home" is passed as a URL, so the browser resolves it relative to the current
                // path.
                return Redirect("Home");
            }
        }
    }
}
