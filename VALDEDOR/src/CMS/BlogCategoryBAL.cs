/*
 * Reads and writes blog categories through short-lived STPEntities contexts, one per call, and
 * serves the admin grid and the key-name check. Add and Edit both copy the editable fields through
 * Fill, then stamp the current user's name and the local time. Edit and ChangeStatus load the row
 * through FetchById, which uses and disposes its own context, and attach that detached entity to a
 * new context so the changes made after Attach are saved. The key check and the grid data are
 * returned as JsonResult objects that the caller sends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Blog;
using STPSessionHelper;
using ZentaVik;
namespace VALDEDOR.CMS
{
    public static class BlogCategoryBAL
    {
        public static List<Cms_Blog_Category> SelectAll()
        {
            using (var objEntities = new STPEntities())
            {
                return objEntities.Cms_Blog_Category.ToList();
            }
        }

        public static Cms_Blog_Category FetchById(int BlogCategoryId)
        {
            using (var objEntities = new STPEntities())
            {
                // SingleOrDefault gives null when no row has the id and throws if more than one
                // row matches.
                return objEntities.Cms_Blog_Category.Where(c => c.BlogCategoryId == BlogCategoryId).SingleOrDefault();
            }
        }

        public static string FetchCategoryNameById(int BlogCategoryId)
        {
            using (var objEntities = new STPEntities())
            {
                return objEntities.Cms_Blog_Category.Where(c => c.BlogCategoryId == BlogCategoryId).Select(c => c.CategoryName).FirstOrDefault();
            }
        }

        public static List<Language> FetchLanguage()
        {
            using (var db = new STPEntities())
            {
                // Only languages whose Published flag is true are returned, ordered by LanguageId.
                // A false or null flag excludes the language.
                return db.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
            }
        }

        public static void Add(BlogCategoryModel objModel)
        {
            using (var db = new STPEntities())
            {
                Cms_Blog_Category objCategory = new Cms_Blog_Category();
                Fill(objCategory, objModel);
                // The creator comes from the current request's user identity, so Add needs an HTTP
                // context with a signed-in user.
                objCategory.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                objCategory.CreatedOn = DateTime.Now;
                db.Cms_Blog_Category.Add(objCategory);
                db.SaveChanges();
            }
        }

        public static void Edit(BlogCategoryModel objModel)
        {
            using (var db = new STPEntities())
            {
                // FetchById closes its own context, so the entity arrives detached. Attach starts
                // tracking it as unchanged, and only the property changes after Attach are written
                // by SaveChanges. An unknown id gives null, and Attach then throws.
                Cms_Blog_Category objCategory = FetchById(objModel.BlogCategoryId);
                db.Cms_Blog_Category.Attach(objCategory);
                Fill(objCategory, objModel);
                objCategory.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objCategory.ModifiedOn = DateTime.Now;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Copies only the editable fields. The id and the audit columns are set by the callers.
        /// </summary>
        private static void Fill(Cms_Blog_Category objCategory, BlogCategoryModel objModel)
        {
            objCategory.CategoryName = objModel.CategoryName;
            objCategory.Description = objModel.Description;
            objCategory.Image = objModel.Image;
            objCategory.IsActive = objModel.IsActive;
            objCategory.LanguageId = objModel.LanguageId;
            objCategory.KeyName = objModel.KeyName;
            objCategory.MetaTitle = objModel.MetaTitle;
            objCategory.MetaDescription = objModel.MetaDescription;
            objCategory.MetaTag = objModel.MetaTag;
        }

        public static void Delete(int BlogCategoryId)
        {
            using (var db = new STPEntities())
            {
                Cms_Blog_Category objCategory = db.Cms_Blog_Category.Where(c => c.BlogCategoryId == BlogCategoryId).FirstOrDefault();
                // The row is loaded in this same context so that Remove can mark it deleted. An
                // unknown id gives null here, and Remove rejects it with an exception.
                db.Cms_Blog_Category.Remove(objCategory);
                db.SaveChanges();
            }
        }

        public static void ChangeStatus(BlogCategoryModel objModel, bool status)
        {
            using (var db = new STPEntities())
            {
                Cms_Blog_Category objCategory = FetchById(objModel.BlogCategoryId);
                db.Cms_Blog_Category.Attach(objCategory);
                objCategory.IsActive = status;
                objCategory.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objCategory.ModifiedOn = DateTime.Now;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns JsonResult(true) when the key can be used, otherwise the message string.
        /// Example: editing category 5, whose own key is "news", finds 1 row in the first count,
        /// resets to 0 and returns true. A new category with id 0 and the key "news", already used
        /// by another category, finds 0 rows first and then 1 row in the full count, so it gets the
        /// message.
        /// </summary>
        public static JsonResult Is_Key_Available(string KeyName, int BlogCategoryId)
        {
            int count = 0;
            using (var db = new STPEntities())
            {
                // The category being edited keeps its own key.
                count = db.Cms_Blog_Category.Count(c => c.KeyName == KeyName && c.BlogCategoryId == BlogCategoryId);
                if (count > 0)
                {
                    count = 0;
                }
                else
                {
                    // This count covers every category, so any other row with the same key makes
                    // the key unavailable.
                    count = db.Cms_Blog_Category.Count(c => c.KeyName == KeyName);
                }
            }
            if (count == 0)
            {
                return new JsonResult(true);
            }
            return new JsonResult("Key Name is already used.");
        }

        public static JsonResult FetchBlogCategoryData(GridSettings grid)
        {
            using (var db = new STPEntities())
            {
                var categories = db.Cms_Blog_Category.OrderBy(c => c.BlogCategoryId).AsQueryable().GridCommonSettings(grid, out int total);
                // GridCommonSettings returns the rows for the requested page and sets total
                // through its out parameter. Total is the number of pages derived from that count.
                // Example: 45 records with PageSize 10 give Math.Ceiling(4.5), which is 5 pages.
                return new JsonResult(new
                {
                    Total = (int)Math.Ceiling((double)total / grid.PageSize),
                    Index = grid.PageIndex,
                    Records = total,
                    Columns = categories.Select(host => new
                    {
                        host.BlogCategoryId,
                        host.CategoryName,
                        host.KeyName,
                        host.Description,
                        host.IsActive,
                        host.LanguageId,
                        host.MetaTitle,
                        host.MetaDescription,
                        host.MetaTag,
                    }).ToArray()
                });
            }
        }
    }
}
