/*
 * Serves the privacy policy page. It looks up the CMS record keyed "PrivacyPolicy" for the
 * session's language and renders it with its meta fields, or redirects when no record exists.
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
    public class PrivacyPolicyController : BaseController
    {   

        public ActionResult Index()
        {
            Cms_Pages pagesList = new Cms_Pages();
            // A missing language id in session becomes 0 through Convert.ToInt32, while
            // non-numeric text throws a FormatException.
            pagesList = new PagesBAL().FetchByKey("PrivacyPolicy",Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
             if (pagesList != null)   
            {
                ViewBag.MetaDescription = pagesList.MetaDescription;
                ViewBag.MetaKeywords = pagesList.MetaTag;
                ViewBag.MetaTitle = pagesList.MetaTitle;
                return View("Index", pagesList);
            }
            else
            {
                // Redirect takes a URL, so "Home" is sent as a relative path rather than an action
                // name.
                return Redirect("Home");
            }
          
        }
    }
}
