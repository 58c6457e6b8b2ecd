/*
 * Renders the terms and conditions page. The record keyed "TermsAndCondition" for the session
 * language goes to the Index view with its meta fields in ViewBag, and a null result redirects.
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
    public class TermsAndConditionController : BaseController
    {

        public ActionResult Index()
        {
            Cms_Pages pagesList = new Cms_Pages();
            // The key string selects the stored page, and the language id parses as 0 when the
            // session holds none.
            pagesList = new PagesBAL().FetchByKey("TermsAndCondition", Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
            if (pagesList != null)
            {
                ViewBag.MetaDescription = pagesList.MetaDescription;
                ViewBag.MetaKeywords = pagesList.MetaTag;
                ViewBag.MetaTitle = pagesList.MetaTitle;
                return View("Index", pagesList);
            }
            else
            {
                return Redirect("Home");
            }

        }
    }
}
