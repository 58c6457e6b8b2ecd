/*
 * Reads and writes blog posts through the STPEntities data context, using the Cms_Blog table for
 * editing and the Vw_Blog view for most public lookups by publish flag, popularity, language, key
 * name or category key. Each method creates its own STPEntities, so nothing is shared between
 * calls. Add and Edit copy fields from a BlogModel and stamp the current HTTP user and local time.
 * Edit and ChangeStatus first load the row through FetchById, whose context is already disposed,
 * then update that detached entity in their own context. Error handling differs by method: some
 * return null, some log and rethrow, some log and carry on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Blog;
using STPSessionHelper;
using ZentaVik;
namespace VALDEDOR.CMS
{
    public static class BlogBAL
    {
        /// <summary>
        /// Returns every Cms_Blog row with no filter; any exception is swallowed and turned into
        /// null, so callers must check for null rather than an empty list.
        /// </summary>
        public static List<Cms_Blog> SelectAll()
        {
            List<Cms_Blog> lstBlog = null;

            try
            {
                using (var objEntities = new STPEntities())
                {
                    lstBlog = objEntities.Cms_Blog.ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return lstBlog;
        }
        public static List<Vw_Blog> FetchAllBlogs(int LanguageId)
        {
            List<Vw_Blog> lstBlog = null;
            try
            {
                using (var objEntities = new STPEntities())
                {
                    // A null IsPublish counts as unpublished; rows whose LanguageId is null never
                    // equal the int argument, so they are left out.
                    lstBlog = objEntities.Vw_Blog.Where(b => (b.IsPublish ?? false) == true && b.LanguageId == LanguageId).ToList();
                }
            }
            catch (Exception ex)
            {

                return null;
            }
            return lstBlog;
        }
        public static List<Vw_Blog> FetchIsPopularBlogs(int take, int LanguageId)
        {
            List<Vw_Blog> lstBlog = null;
            try
            {
                using (var objEntities = new STPEntities())
                {
                    // The Any check runs a separate query first; when nothing matches, lstBlog
                    // stays null instead of becoming an empty list, so callers see null both for
                    // no match and for an error.
                    if (objEntities.Vw_Blog.Any(b => (b.IsPublish ?? false) == true && (b.IsPopular ?? false) == true && (b.LanguageId ?? 0) == LanguageId))
                    {
                        // Take limits the result to the first take matching rows in whatever order
                        // the view returns them, since no ordering is applied; take 0 gives an
                        // empty list.
                        lstBlog = objEntities.Vw_Blog.Where(b => (b.IsPublish ?? false) == true && (b.IsPopular ?? false) == true && (b.LanguageId ?? 0) == LanguageId).Take(take).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return lstBlog;
        }

        #region "CRUD API"
        public static Cms_Blog FetchById(int Cms_Blogid)
        {
            // The new instance is always replaced by the query result, so the method returns null,
            // not an empty entity, when no row has the id.
            Cms_Blog objBlogEntity = new Cms_Blog();
            try
            {
                using (var objEntities = new STPEntities())
                {
                    // SingleOrDefault throws if more than one row shares the id; that exception is
                    // logged and rethrown below.
                    objBlogEntity = objEntities.Cms_Blog.Where(c => c.BlogId == Cms_Blogid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById BlodId: {Cms_Blogid} CMS.BlogBAL", ex);
                throw;
            }
            return objBlogEntity;
        }
        public static List<Language> FetchLanguage()
        {
            using (var db = new STPEntities())
            {
                // Only languages with Published set to true are returned, sorted by LanguageId;
                // exceptions are not caught here.
                var language = db.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
                return language;
            }
        }
        public static void Add(BlogModel objBlogModel)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    Cms_Blog objBlog = new Cms_Blog();
                    // ModifiedOn and ModifiedBy are taken from the model as given, while the
                    // created fields below are set here.
                    objBlog.BlogId = objBlogModel.BlogId;
                    objBlog.BlogTitle = objBlogModel.BlogTitle;
                    objBlog.BlogCategoryId = objBlogModel.BlogCategoryId;
                    objBlog.KeyName = objBlogModel.KeyName;
                    objBlog.ShortDescription = objBlogModel.ShortDescription;
                    objBlog.BlogDescription = objBlogModel.BlogDescription;
                    objBlog.BlogCoverImage = objBlogModel.BlogCoverImage;
                    objBlog.BlogImage = objBlogModel.BlogImage;
                    objBlog.MetaTitle = objBlogModel.MetaTitle;
                    objBlog.MetaDescription = objBlogModel.MetaDescription;
                    objBlog.MetaTag = objBlogModel.MetaTag;
                    objBlog.IsPublish = objBlogModel.IsPublish;
                    objBlog.IsPopular = objBlogModel.IsPopular;
                    objBlog.ModifiedOn = objBlogModel.ModifiedOn;
                    objBlog.ModifiedBy = objBlogModel.ModifiedBy;
                    objBlog.LanguageId = objBlogModel.LanguageId;
                    // CreatedBy comes from the signed-in user of the current request, so this
                    // needs an active HTTP context; CreatedOn uses server local time.
                    objBlog.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objBlog.CreatedOn = DateTime.Now;
                    db.Cms_Blog.Add(objBlog);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.BlogBAL", ex);
                throw;
            }
        }

        public static void ChangeStatus(BlogModel objblog)
        {
            using (var objEntity = new STPEntities())
            {
                // FetchById loads the row in its own context, which is disposed on return, so the
                // entity is detached; Update then attaches it to objEntity and marks all of its
                // properties modified. If no row has the id, FetchById returns null and the
                // assignment on the next line throws a NullReferenceException.
                Cms_Blog objBlogEntity = FetchById(objblog.BlogId);
                objBlogEntity.IsPublish = objblog.IsPublish;
                objEntity.Cms_Blog.Update(objBlogEntity);
                objEntity.SaveChanges();
            }
        }

        public static void Edit(BlogModel objBlogModel)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Same detached load as in ChangeStatus; Attach registers it with db before
                    // the field copies, and Update below marks every column modified, so CreatedBy
                    // and CreatedOn are written back with their loaded values.
                    Cms_Blog objBlogEntity = FetchById(objBlogModel.BlogId);
                    db.Cms_Blog.Attach(objBlogEntity);
                    objBlogEntity.BlogId = objBlogModel.BlogId;
                    objBlogEntity.BlogTitle = objBlogModel.BlogTitle;
                    objBlogEntity.BlogCategoryId = objBlogModel.BlogCategoryId;
                    objBlogEntity.KeyName = objBlogModel.KeyName;
                    objBlogEntity.ShortDescription = objBlogModel.ShortDescription;
                    objBlogEntity.BlogDescription = objBlogModel.BlogDescription;
                    objBlogEntity.BlogCoverImage = objBlogModel.BlogCoverImage;
                    objBlogEntity.BlogImage = objBlogModel.BlogImage;
                    objBlogEntity.MetaTitle = objBlogModel.MetaTitle;
                    objBlogEntity.MetaDescription = objBlogModel.MetaDescription;
                    objBlogEntity.MetaTag = objBlogModel.MetaTag;
                    objBlogEntity.IsPublish = objBlogModel.IsPublish;
                    objBlogEntity.IsPopular = objBlogModel.IsPopular;
                    // Unlike Add, ModifiedBy and ModifiedOn ignore the model and come from the
                    // current user and server local time.
                    objBlogEntity.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objBlogEntity.ModifiedOn = DateTime.Now;
                    objBlogEntity.LanguageId = objBlogModel.LanguageId;
                    db.Cms_Blog.Update(objBlogEntity);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.BlogBAL", ex);
                throw;
            }
        }
        public static void Delete(int Cms_Blogid)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Single throws InvalidOperationException when no row or more than one row has
                    // the id; the catch logs it and rethrows.
                    var objBlog = db.Cms_Blog.Single(c => c.BlogId == Cms_Blogid);

                    db.Cms_Blog.Remove(objBlog);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete Cms_Blogid: {Cms_Blogid} CMS.BlogBAL", ex);
                throw;
            }
        }
        public static JsonResult FetchBlogData(GridSettings grid)
        {
            using (var db = new STPEntities())
            {
                db.Cms_Blog.ToList();
                // GridCommonSettings receives the grid settings and reports the overall record
                // count through total, which feeds the page count below.
                var blogdata = db.Cms_Blog.OrderBy(c => c.BlogId).AsQueryable().GridCommonSettings(grid, out int total);
                // Total is a page count: for 45 records and PageSize 10, 45 / 10 = 4.5 rounds up
                // to 5 pages. BlogCategory calls BlogCategoryBAL once per row, passing 0 when the
                // category is null. Language maps ids 1 to 5 to names, and any other value,
                // including null, shows as Kurdish.
                return new JsonResult(new
                {
                    Total = (int)Math.Ceiling((double)total / grid.PageSize),
                    Index = grid.PageIndex,
                    Records = total,
                    Columns = blogdata.Select(host => new
                    {
                        BlogId = host.BlogId,

                        BlogCategory = BlogCategoryBAL.FetchCategoryNameById(host.BlogCategoryId ?? 0),
                        BlogCategoryids = host.BlogCategoryId,
                        KeyName = host.KeyName,
                        BlogImage = host.BlogImage,
                        BlogCoverImage = host.BlogCoverImage,
                        MetaTitle = host.MetaTitle,
                        MetaDescription = host.MetaDescription,
                        MetaTag = host.MetaTag,
                        IsPopular = host.IsPopular,
                        LanguageId = host.LanguageId,
                        BlogTitle = host.BlogTitle,
                        ShortDescription = host.ShortDescription,
                        BlogDescription = host.BlogDescription,
                        IsPublish = host.IsPublish,
                        Language = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish",
                        CreatedBy = host.CreatedBy,
                        CreatedOn = host.CreatedOn,
                        ModifiedOn = host.ModifiedOn,
                        ModifiedBy = host.ModifiedBy
                    }).ToArray()
                });
            }
        }
        #endregion
        public static Cms_Blog FetchByTitle(string Cms_Blogtitle)
        {

            using (var objEntities = new STPEntities())
            {
                // Comparing the equality result with true is the same as plain title equality;
                // SingleOrDefault returns null for no match and throws when two posts share the
                // title.
                var objBlogEntity = objEntities.Cms_Blog.Where(c => c.BlogTitle == Cms_Blogtitle == true).SingleOrDefault();
                return objBlogEntity;
            }
        }
        public static Cms_Blog FetchByKey(string keyName, int LanguageId)
        {
            try
            {

                using (var objEntities = new STPEntities())
                {
                    Cms_Blog objBlogEntity = new Cms_Blog();
                    // Lower-casing both sides makes the key match case-insensitive; a post is
                    // found only for the given language, and duplicates of key plus language make
                    // SingleOrDefault throw.
                    objBlogEntity = objEntities.Cms_Blog.Where(c => (c.KeyName).ToLower() == keyName.ToLower() && c.LanguageId == LanguageId).SingleOrDefault();
                    return objBlogEntity;
                }
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception but restarts its stack trace at this
                // method.
                throw ex;
            }
        }
        /// <summary>
        /// Returns "Key" when any post has the key in any letter case, otherwise an empty string.
        /// Count is written only on a match and is left unchanged otherwise.
        /// </summary>
        public static string IsKeyNameExists(string KeyName, ref int Count)
        {
            string keyErrormsg = "";
            try
            {
                STPEntities staff = new STPEntities();
                Cms_Blog cms_blog = new Cms_Blog();
                var res = staff.Cms_Blog.Where(c => (c.KeyName).ToLower() == KeyName.ToLower()).FirstOrDefault();
                if (res != null)
                {
                    keyErrormsg = "Key";
                    // Count uses plain equality rather than ToLower, so depending on the database
                    // collation it can be lower than the case-insensitive match that set the flag.
                    Count = staff.Cms_Blog.Count(c => c.KeyName == KeyName);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in IsKeyNameExists KeyName: " + KeyName + " CMS.BlogBAL", ex);
            }
            return keyErrormsg;
        }

        public static List<Vw_Blog> FetchAllBlogByCategory(string blogcategory, int LanguageId)
        {
            try
            {

                using (var objEntities = new STPEntities())
                {
                    List<Vw_Blog> blog = new List<Vw_Blog>();
                    // When nothing matches, the method returns the empty list created above, not
                    // null.
                    if (objEntities.Vw_Blog.Any(m => m.CategoryKeyName == blogcategory && m.LanguageId == LanguageId))
                    {
                        blog = objEntities.Vw_Blog.Where(m => m.CategoryKeyName == blogcategory && m.LanguageId == LanguageId).ToList();
                    }
                    return blog;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchAllBlogByCategory blogcategoryId {blogcategory} LanguageId {LanguageId}", ex);
                throw;
            }

        }

        public static Cms_Blog GetBlogByKeyName(string keyName)
        {
            Cms_Blog objblog = new Cms_Blog();

            STPEntities staff = new STPEntities();
            int LanguageId = 0;
            int count = 0;
            string keyResult = "";
            // The existence check runs before the language is read, and its result decides whether
            // any lookup happens at all.
            keyResult = IsKeyNameExists(keyName, ref count);
            // The language comes from the session as a string; if it is missing, LanguageId stays
            // 0, and a non-numeric value makes Convert.ToInt32 throw FormatException.
            if (HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()) != null)
            {
                LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()));
            }
            if (keyResult == "Key")
            {

                // The language-specific post is tried first; if none exists for that language, the
                // first post with the key in any language is used instead.
                objblog = staff.Cms_Blog.Where(c => (c.KeyName).ToLower() == keyName.ToLower() && c.LanguageId == LanguageId).FirstOrDefault();
                if (objblog == null)
                {
                    objblog = staff.Cms_Blog.Where(c => (c.KeyName).ToLower() == keyName.ToLower()).FirstOrDefault();
                }

            }
            // When the key does not exist, the result is the empty Cms_Blog created above, never
            // null.
            return objblog;
        }

        public static Vw_Blog FetchByBlogKeyName(string CategoryKeyName)
        {
            Vw_Blog objblog = new Vw_Blog();
            STPEntities staff = new STPEntities();
            int count = 0;
            IsKeyNameExists(CategoryKeyName, ref count);
            try
            {
                // An exact CategoryKeyName match is tried first, then a case-insensitive one;
                // either way the first post of that category is returned, not a particular post.
                objblog = staff.Vw_Blog.Where(c => (c.CategoryKeyName) == (CategoryKeyName)).FirstOrDefault();
                if (objblog == null)
                {
                    objblog = staff.Vw_Blog.Where(c => (c.CategoryKeyName).ToLower() == CategoryKeyName.ToLower()).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged: if the first query failed, the empty Vw_Blog
                // created above is returned; if the second failed, null from the first query is
                // returned.
                Log.Error("Error in FetchByBlogKeyName CategoryKeyName " + CategoryKeyName + "", ex);
            }
            return objblog;
        }
        public static Vw_Blog FetchByCKey(string KeyName)
        {
            try
            {

                using (var objEntities = new STPEntities())
                {
                    // SingleOrDefault throws when more than one view row has the key in any case,
                    // and throw ex below rethrows it with a restarted stack trace.
                    return objEntities.Vw_Blog.Where(c => (c.KeyName).ToLower() == KeyName.ToLower()).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static List<Cms_Gallery> FetchBlogGallery(int imagetypeid)
        {
            string imagetype = En_GalleryType.Blog.ToString();
            List<Cms_Gallery> Ordered = new List<Cms_Gallery>();
            List<Cms_Gallery> NotOrdered = new List<Cms_Gallery>();

            using (var db = new STPEntities())
            {
                // Images with a DisplayOrder come first in ascending order, and those without are
                // added after them. For example, orders 2, null, 1 give the order 1, 2, null. Only
                // visible images whose type is the Blog gallery type and whose ImageTypeId matches
                // are included.
                Ordered = db.Cms_Gallery.Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype && m.Visible == true && m.DisplayOrder != null).OrderBy(m => m.DisplayOrder).ToList();
                NotOrdered = db.Cms_Gallery.Where(m => m.ImageTypeId == imagetypeid && m.ImageType == imagetype && m.Visible == true && m.DisplayOrder == null).OrderBy(m => m.DisplayOrder).ToList();
                Ordered.AddRange(NotOrdered);
                return Ordered;
            }
        }
        public static JsonResult Is_Key_Available(string KeyName, int Cms_blogid)
        {
            JsonResult result;
            int count = 0;
            using (var db = new STPEntities())
            {
                // This counts rows that have both this key and this id. If the post being edited
                // already holds the key, the count is reset to 0 so the key counts as available.
                count = db.Cms_Blog.Count(c => c.KeyName == KeyName && c.BlogId == Cms_blogid);
                if (count > 0)
                {
                    count = 0;
                }
                else
                {
                    // Otherwise any post with the key blocks it. For example, if post 3 owns
                    // "news", a new post with id 0 gets the error string and post 3 itself gets
                    // true.
                    count = db.Cms_Blog.Count(c => c.KeyName == KeyName);
                }
            }
            if (count == 0)
            {
                // The JSON body is either the value true or the error message string, never false.
                result = new JsonResult(true);
            }
            else
            {
                result = new JsonResult("Key Name is already used.");
            }

            return result;
        }
        public static List<Cms_Blog> FetchAllBlog()
        {
            using (var objEntities = new STPEntities())
            {
                // IsPublish must be true, so null counts as unpublished; unlike FetchAllBlogs
                // there is no language filter and the data comes from the Cms_Blog table rather
                // than the view.
                return objEntities.Cms_Blog.Where(c => c.IsPublish == true).ToList();
            }
        }
    }
}
