/*
 * Lists, filters and shows CMS blog posts for the language id kept in session. Index and
 * GetAllBlogByCategory read that id and fetch posts through BlogBAL, optionally narrowed to a
 * category. BlogDetail works the other way: it looks a post up by its key alone and then writes
 * the post's language back into session, so later list pages follow the language of the last post
 * opened.
 */
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using System.Collections.Generic;
using System;
using MELTAFEN.Data;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Http;
using TalviNex;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using ZentaVik;


namespace ZendeFen.Areas.Cms.Controllers
{
    [Area("Cms")]
    public class BlogsController : BaseController
    {
        public ActionResult Index(string category)
        {
            // The route's lang value is read here but not used later in this method.
            var language = HttpContext.Request.RouteValues["lang"];
            int languageId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString()));
            List<Vw_Blog> list = new List<Vw_Blog>();
            if (!string.IsNullOrEmpty(category))
            {
                // A null or empty category falls through to the unfiltered fetch below.
                list = BlogBAL.FetchAllBlogByCategory(category, languageId);
            }
            else
            {
                list = BlogBAL.FetchAllBlogs(languageId);
            }
            // The count check skips sorting when the fetch returns null or nothing; the list,
            // newest CreatedOn first, or null is passed on to the view as is.
            if (list != null && list.Count() > 0)
            {
                list = list.OrderByDescending(blog => blog.CreatedOn).ToList();
            }
            return View("Index", list);
        }
        [HttpGet]
        public ActionResult GetAllBlogByCategory(string category)
        {
            try
            {
                int languageId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.LanguageId.ToString()));
                var list = BlogBAL.FetchAllBlogByCategory(category, languageId);
                return PartialView("GetBlog", list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Matches the name case-insensitively by lowering both sides, and only among active
        /// categories of the given language; SingleOrDefault returns null for no match and throws
        /// if two rows match.
        /// </summary>
        public static Cms_Blog_Category GetBlogCategoryByCategoryName(string CategoryName, int LanguageId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Cms_Blog_Category.Where(c => c.CategoryName.ToLower() == CategoryName.ToLower() && c.IsActive == true && c.LanguageId == LanguageId).SingleOrDefault();
            }
        }
        public ActionResult BlogDetail(string id)
        {
            try
            {
                Vw_Blog fetchByCKey = BlogBAL.FetchByCKey(id);
                if (fetchByCKey != null)
                {
                    int blogId = fetchByCKey.BlogId;
                    ViewBag.gallary = BlogBAL.FetchBlogGallery(blogId);
                    // Overwrites the session language with the post's, so the next Index call
                    // lists posts in that language.
                    HttpContext.Session.SetString(En_Session.LanguageId.ToString(), fetchByCKey.LanguageId.ToString());
                    ViewBag.MetaDescription = fetchByCKey.MetaDescription;
                    ViewBag.MetaKeywords = fetchByCKey.MetaTag;
                    ViewBag.MetaTitle = fetchByCKey.MetaTitle;
                    // FetchIntegerList(1, 9) supplies the integer list the detail view reads as
                    // ViewBag.Adult.
                    ViewBag.Adult = STPFunctions.FetchIntegerList(1, 9);
                    return View("BlogDetails", fetchByCKey);
                }
                else
                {
                    // An unknown key sends the user back to the list instead of rendering an empty
                    // detail page.
                    return this.RedirectToAction("Index");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
