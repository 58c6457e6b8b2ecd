/*
 * Fetches the CMS record keyed "Services" for the session language and shows it through the Index
 * view with its meta fields in ViewBag. When no record is found, the user is redirected instead.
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

    public class ServicesController : BaseController
    {   

        public ActionResult Index()
        {
             Cms_Pages pagesList = new Cms_Pages();
            // The language id is stored in session as a string, so a null value gives 0 and
            // non-numeric text throws.
            pagesList = new PagesBAL().FetchByKey("Services",Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString())));
             if (pagesList != null)   
            {
                ViewBag.MetaDescription = pagesList.MetaDescription;
                // The record's MetaTag field fills the keywords slot.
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
