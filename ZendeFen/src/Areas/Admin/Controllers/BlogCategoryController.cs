/*
 * Admin pages for blog categories: a grid data endpoint, an add/edit form, delete, an activation
 * toggle and a key availability check, with storage handled by the static BlogCategoryBAL. Saving
 * lower-cases the key name and strips its trailing hyphens, rejects a new category whose name
 * already exists in the same language, and lets UniqueKeyName add a numbered suffix to a taken key
 * before Add or Edit. Results are returned as TempData messages or as plain "true" or error
 * strings.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Blog;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class BlogCategoryController : AdminBaseController
    {
        // GET: Admin/BlogCategory
        public IActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The returned JSON comes entirely from FetchBlogCategoryData, which receives the posted
        /// grid settings.
        /// </summary>
        public JsonResult GetBlogCategoryData(GridSettings grid)
        {
            var lstData = BlogCategoryBAL.SelectAll();
            return BlogCategoryBAL.FetchBlogCategoryData(grid);
        }

        /// <summary>
        /// Id 0 gives an empty, inactive form, and an id with no stored category also gives an
        /// empty form rather than an error. A failure while loading languages is swallowed, leaving
        /// ViewBag.Language unset.
        /// </summary>
        public ActionResult ManageBlogCategory(int blogcategoryid = 0)
        {
            try
            {
                ViewBag.Language = BlogCategoryBAL.FetchLanguage();
            }
            catch (Exception)
            {


            }
            BlogCategoryModel objModel = new BlogCategoryModel();
            if (blogcategoryid == 0)
            {
                objModel.IsActive = false;
            }
            else
            {
                var category = BlogCategoryBAL.FetchById(blogcategoryid);

                if (category != null)
                {
                    objModel.CategoryName = category.CategoryName;
                    objModel.BlogCategoryId = category.BlogCategoryId;
                    objModel.KeyName = category.KeyName;
                    objModel.Description = category.Description;
                    objModel.MetaTitle = category.MetaTitle;
                    objModel.MetaDescription = category.MetaDescription;
                    objModel.MetaTag = category.MetaTag;
                    // IsActive is nullable on the stored category, and null is shown as inactive.
                    objModel.IsActive = category.IsActive ?? false;
                    objModel.ModifiedBy = category.ModifiedBy;
                    objModel.LanguageId = category.LanguageId;
                    objModel.CreatedBy = category.CreatedBy;
                    objModel.CreatedOn = category.CreatedOn;
                }
            }
            return View("ManageBlogCategory", objModel);
        }

        [HttpPost]
        public ActionResult ManageBlogCategory(BlogCategoryModel objblogcategory)
        {
            try
            {
                var objcategory = new Cms_Blog_Category();
                objcategory.LanguageId = objblogcategory.LanguageId;

                // Normalising before the duplicate checks makes "News--" and "news" the same key.
                if (objblogcategory.KeyName != null)
                {
                    objblogcategory.KeyName = objblogcategory.KeyName.ToLower();
                    objblogcategory.KeyName = objblogcategory.KeyName.TrimEnd('-');
                }

                /*logic for if key already exists*/
                objcategory.CategoryName = objblogcategory.CategoryName;
                // Counts other categories, in any language, whose key contains the submitted key
                // as a substring, so "news" is also matched by "latest-news". UniqueKeyName then
                // compares exactly and may return the key unchanged.
                var check_KeyName = (BlogCategoryBAL.SelectAll().Where(c => !string.IsNullOrEmpty(c.KeyName) && c.KeyName.Contains(objblogcategory.KeyName) && c.BlogCategoryId != objblogcategory.BlogCategoryId)).Count();
                // Names are compared only within the same language and only among categories with
                // a non-empty key; the category's own id is excluded.
                var check_CategoryName = (BlogCategoryBAL.SelectAll().Where(c => !string.IsNullOrEmpty(c.KeyName) && c.CategoryName == objblogcategory.CategoryName && c.BlogCategoryId != objblogcategory.BlogCategoryId && c.LanguageId == objblogcategory.LanguageId)).Count();

                // The duplicate-name check blocks only new categories; an edit is saved even if
                // another category in that language has the same name.
                if (objblogcategory.BlogCategoryId == 0)
                {
                    if (check_CategoryName == 0)
                    {
                        if (check_KeyName != 0)
                        {
                            // When the key is already taken, the lowest numeric suffix that gives
                            // an unused key is added. For example, "news" becomes "news-1".
                            objblogcategory.KeyName = UniqueKeyName(objblogcategory.KeyName, objblogcategory.BlogCategoryId);
                        }
                        BlogCategoryBAL.Add(objblogcategory);
                        TempData["successmsg"] = "BlogCategory is added successfully.";
                    }
                    else
                    {
                        TempData["errormsg"] = "BlogCategory Name already exists.";
                        ViewBag.Language = BlogCategoryBAL.FetchLanguage();
                        // Returning the view instead of redirecting keeps the user's input, and
                        // the language list has to be reloaded because it is not posted back.
                        return View(objblogcategory);
                    }
                }
                else
                {
                    if (check_KeyName != 0)
                    {
                        objblogcategory.KeyName = UniqueKeyName(objblogcategory.KeyName, objblogcategory.BlogCategoryId);
                    }
                    BlogCategoryBAL.Edit(objblogcategory);
                    TempData["successmsg"] = "Category is updated successfully.";
                }
            }
            catch (Exception e)
            {
                TempData["errormsg"] = e.Message;
                ViewBag.Language = BlogCategoryBAL.FetchLanguage();
                return View(objblogcategory);
            }

            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns "true" or the exception text, and requires an anti-forgery token, unlike the
        /// other actions in this controller.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public string DeleteBlogCategory(int blogCategoryid)
        {
            try
            {
                BlogCategoryBAL.Delete(blogCategoryid);
                return "true";
            }

            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Sets IsActive on the posted model and passes both the model and the status to
        /// ChangeStatus. A failure returns "false" and leaves the message in TempData.
        /// </summary>
        public string ChangeBlogCategoryActivation(BlogCategoryModel objblogcategory, bool status)
        {
            try
            {
                var objcategory = BlogCategoryBAL.FetchById(objblogcategory.BlogCategoryId);
                objblogcategory.IsActive = status;
                BlogCategoryBAL.ChangeStatus(objblogcategory, status);
                return "true";

            }
            catch (Exception e)
            {
                TempData["errormsg"] = e.Message;
                return "false";
            }
        }

        public JsonResult Is_Key_Available(string keyname, int blogCategoryid)
        {
            return BlogCategoryBAL.Is_Key_Available(keyname, blogCategoryid);
        }

        /// <summary>
        /// Compares exactly against the keys of every other category across all languages. For
        /// example, "news" with "news", "news-1" and "news-2" already taken becomes "news-3".
        /// </summary>
        private static string UniqueKeyName(string keyName, int blogCategoryId)
        {
            var keys = BlogCategoryBAL.SelectAll().Where(c => !string.IsNullOrEmpty(c.KeyName) && c.BlogCategoryId != blogCategoryId).Select(c => c.KeyName).ToList();
            if (!keys.Contains(keyName))
            {
                return keyName;
            }
            int n = 1;
            while (keys.Contains(keyName + "-" + n.ToString()))
            {
                n++;
            }
            return keyName + "-" + n.ToString();
        }

    }
}
