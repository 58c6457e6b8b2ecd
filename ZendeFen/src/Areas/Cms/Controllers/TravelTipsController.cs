/*
 * Serves the travel tips CMS page: it loads the "TravelTips" page for the session's language,
 * copies its meta fields into the ViewBag and renders Index, or redirects when no page is found.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;


namespace ZendeFen.Areas.Cms.Controllers
{
    [Area("Cms")]
    public class TravelTipsController : ZendeFen.Classes.BaseController
    {

        

        public ActionResult Index()
        {
            Cms_Pages ltCmsPages = new Cms_Pages();
            // A missing session language id is a null string, which Convert.ToInt32 turns into 0.
            ltCmsPages = new VALDEDOR.CMS.PagesBAL().FetchByKey("TravelTips", Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString())));
            if (ltCmsPages != null)
            {
                ViewBag.MetaDescription = ltCmsPages.MetaDescription;
                ViewBag.MetaKeywords = ltCmsPages.MetaTag;
                ViewBag.MetaTitle = ltCmsPages.MetaTitle;
                return View("Index", ltCmsPages);

            }
            else
            {
                return Redirect("Home");
            }

        }
    }
}
