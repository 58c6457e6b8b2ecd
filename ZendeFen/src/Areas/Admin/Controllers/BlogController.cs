/*
 * Admin-area MVC controller for blog posts: it lists them for a grid, builds and saves the
 * add/edit form, toggles the publish and popular flags, deletes posts and returns categories per
 * language. The POST save is the core path. It checks the file types, writes each uploaded image
 * as Origin_ and Small_ files, and can resize them or add WebP copies depending on two settings.
 * It then makes the KeyName unique, saves through BlogBAL, and only after an edit succeeds deletes
 * the replaced image files. Every failure path rebuilds the Language and CategoryNameList ViewBag
 * entries before showing the form again, because the view needs both dropdowns.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using VALDEDOR.DynamicDropdown;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Blog;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class BlogController : AdminBaseController
    {
        public IActionResult Index()
        {
            return View();
        }
        public JsonResult GetBlogData(GridSettings grid)
        {
            // The grid's paging and sorting settings are bound from the request and passed
            // straight to BlogBAL, which builds the JSON result.
            return BlogBAL.FetchBlogData(grid);
        }

        public ActionResult ManageBlog(int blogid = 0)
        {
            // Set before the id check so the language dropdown is filled for both add and edit.
            _ = ViewBag.Language = BlogBAL.FetchLanguage();

            BlogModel objBlogModel = new BlogModel();
            // A blogid of 0 means a new post, which starts unpublished; an unknown id leaves the
            // model empty, so the form also opens as a new post.
            if (blogid == 0)
            {
                objBlogModel.IsPublish = false;
            }
            else
            {
                Cms_Blog objblog = BlogBAL.FetchById(blogid);
                if (objblog != null)
                {
                    objBlogModel.BlogId = objblog.BlogId;
                    objBlogModel.BlogTitle = objblog.BlogTitle;
                    // Nullable entity fields are flattened here: a missing category becomes 0 and
                    // missing flags become false.
                    objBlogModel.BlogCategoryId = objblog.BlogCategoryId.GetValueOrDefault();
                    objBlogModel.KeyName = objblog.KeyName;
                    objBlogModel.ShortDescription = objblog.ShortDescription;
                    objBlogModel.BlogDescription = objblog.BlogDescription;
                    objBlogModel.BlogCoverImage = objblog.BlogCoverImage;
                    objBlogModel.BlogImage = objblog.BlogImage;
                    objBlogModel.MetaTitle = objblog.MetaTitle;
                    objBlogModel.MetaDescription = objblog.MetaDescription;
                    objBlogModel.MetaTag = objblog.MetaTag;
                    objBlogModel.IsPublish = objblog.IsPublish.GetValueOrDefault();
                    objBlogModel.IsPopular = objblog.IsPopular.GetValueOrDefault();
                    objBlogModel.ModifiedBy = objblog.ModifiedBy;
                    objBlogModel.ModifiedOn = objblog.ModifiedOn;
                    objBlogModel.LanguageId = objblog.LanguageId;
                    objBlogModel.CreatedBy = objblog.CreatedBy;
                    objBlogModel.CreatedOn = objblog.CreatedOn;
                }
            }
            // The category list depends on the post's language; a new post, or one with no
            // language, falls back to language id 1.
            _ = ViewBag.CategoryNameList = DynamicDropdownBL.FetChDropdownValue(objBlogModel.LanguageId ?? 1);
            return View("ManageBlog", objBlogModel);
        }

        #region--post--

        [HttpPost]
        public ActionResult ManageBlog(BlogModel objblog, IFormFile blogimg, IFormFile coverimg)
        {
            try
            {
                #region  Blog Img
                bool IsImage = false;
                // Configured target sizes for blog images; they are used only when both width and
                // height are positive, otherwise the fixed defaults further down apply.
                ImageSizeMaster Images = Cms_SettingBAL.getImageWidthHieght("Cms_Blog");
                //Check Auto Webp Convert Button Enable
                int AutoWebpEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));
                //Check Is Auto Resize Button Enable
                int ResizeEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsResizeImage_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsResizeImage_Enable"));

                if (Images != null && Images.Width > 0 && Images.Hieght > 0)
                {
                    IsImage = true;
                }

                // The cover file type is checked before any blog-image file is written, so a bad
                // cover aborts the request before either upload reaches disk.
                if (coverimg != null && !new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(coverimg.FileName).ToLowerInvariant()))
                {
                    throw new InvalidOperationException("Invalid image file type.");
                }
                string oldBlogImage = null;
                //Edit_Delete_Old_Img_After_Update
                if (blogimg != null)
                {
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(blogimg.FileName).ToLowerInvariant()))
                    {
                        throw new InvalidOperationException("Invalid image file type.");
                    }
                    // Records the current file name so the old Origin_ and Small_ files can be
                    // removed once an edit has been saved.
                    oldBlogImage = Path.GetFileName(objblog.BlogImage);

                    ///Upload Img
                    string ServerPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\");
                    if (!Directory.Exists(ServerPath))
                    {
                        System.IO.Directory.CreateDirectory(ServerPath);
                    }
                    //convert blogimg to bytes
                    MemoryStream target1 = new MemoryStream();
                    blogimg.CopyTo(target1);
                    // The upload is buffered once so the resize steps below can decode it several
                    // times without re-reading the request.
                    byte[] data1 = target1.GetBuffer();
                    // Get File details
                    FileInfo f1 = new FileInfo(blogimg.FileName);
                    string extension1 = f1.Extension;
                    // Stored names are the current tick count plus the original extension, for
                    // example 638000000000000000.png, so the client's own file name never reaches
                    // disk.
                    string filename1 = DateTime.Now.Ticks.ToString() + extension1;

                    string paths1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\") + "Origin_" + filename1;
                    if (ResizeEnable == 1)
                    {
                        // Decoding and discarding the image throws on bytes that are not a
                        // readable image; the exception reaches the catch before any file in the
                        // folder is created.
                        Image.FromStream(new MemoryStream(data1)).Dispose();
                    }
                    using (FileStream fs = System.IO.File.Create(paths1))
                    {
                        blogimg.CopyTo(fs);
                        fs.Flush();
                    }

                    ///////* Blog Img Origin Resize *////

                    Image image = null;
                    if (ResizeEnable == 1)
                    {
                        if (IsImage)
                        {
                            image = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), Images.Width, Images.Hieght);
                        }
                        else
                        {
                            image = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), 780, 410);
                        }
                        // With resizing on, the resized bitmap overwrites the Origin_ file just
                        // written. Defaults are 780x410; with configured sizes such as 800x400 the
                        // full sizes are used.
                        image.Save(paths1);
                    }
                    else
                    {
                        using (FileStream fs = System.IO.File.Create(paths1))
                        {
                            blogimg.CopyTo(fs);
                            fs.Flush();
                        }
                    }

                    //webp Convert Blog Origin 
                    if (AutoWebpEnable == 1)
                    {
                        // The WebP conversion reads the Origin_ file from the folder, so it has to
                        // run after that file is written or resized.
                        string CheckWebpImage = ImageFunctions.ConvertToWebpImage(ServerPath, "Origin_" + filename1, false);
                    }
                    // A third copy under the bare tick name is written unchanged; this is the name
                    // stored on the post.
                    string paths2 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\") + filename1;
                    using (FileStream fs = System.IO.File.Create(paths2))
                    {
                        blogimg.CopyTo(fs);
                        fs.Flush();
                    }
                    string Small = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\");
                    string path = Small + "Small_" + filename1;

                    using (FileStream fs = System.IO.File.Create(path))
                    {
                        blogimg.CopyTo(fs);
                        fs.Flush();
                    }

                    Image image1 = null;
                    if (ResizeEnable == 1)
                    {
                        if (IsImage)
                        {
                            // The small version is half the configured size, so 800x400 becomes
                            // 400x200; without configured sizes it is 365x190.
                            image1 = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), Images.Width / 2, Images.Hieght / 2);
                        }
                        else
                        {
                            image1 = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), 365, 190);
                        }
                        image1.Save(path);
                    }
                    else
                    {
                        using (FileStream fs = System.IO.File.Create(path))
                        {
                            blogimg.CopyTo(fs);
                            fs.Flush();
                        }
                    }
                    //webp Convert Blog Small
                    if (AutoWebpEnable == 1)
                    {
                        string CheckWebpImage1 = ImageFunctions.ConvertToWebpImage(Small, "Small_" + filename1, false);
                    }
                    // Only the new file name is stored, without a folder; views and the deletions
                    // below combine it with the upload folder.
                    objblog.BlogImage = filename1;
                }

                #endregion

                #region Blog Cover Img

                bool IsCoverImage = false;
                // Cover images read the same Cms_Blog size setting as blog images, but are treated
                // differently below.
                ImageSizeMaster Covers = Cms_SettingBAL.getImageWidthHieght("Cms_Blog");
                int WebpEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));

                if (Covers != null && Covers.Width > 0 && Covers.Hieght > 0)
                {
                    IsCoverImage = true;
                }
                Cms_Blog cms_Blog = new Cms_Blog();
                string oldCoverImage = null;
                //Edit_Delete_Old_Img_After_Update
                if (coverimg != null)
                {
                    // Old cover files are only recorded for an existing post, since a new post has
                    // nothing to replace.
                    if (objblog.BlogId != 0)
                    {
                        oldCoverImage = Path.GetFileName(objblog.BlogCoverImage);
                    }
                    ///Upload Img
                    string ServerPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\");
                    if (!Directory.Exists(ServerPath))
                    {
                        System.IO.Directory.CreateDirectory(ServerPath);
                    }
                    //convert coverimg to bytes
                    MemoryStream target1 = new MemoryStream();
                    coverimg.CopyTo(target1);
                    byte[] data1 = target1.GetBuffer();
                    // Get File details
                    FileInfo f1 = new FileInfo(coverimg.FileName);
                    string extension1 = f1.Extension;
                    string filename1 = DateTime.Now.Ticks.ToString() + extension1;

                    string paths1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\") + "Origin_" + filename1;
                    // The same decode check as for the blog image, but here it always runs,
                    // whatever the resize setting.
                    Image.FromStream(new MemoryStream(data1)).Dispose();
                    using (FileStream fs = System.IO.File.Create(paths1))
                    {
                        coverimg.CopyTo(fs);
                        fs.Flush();
                    }

                    //webp Convert Blog Cover Origin 
                    if (WebpEnable == 1)
                    {
                        string CheckWebpImage = ImageFunctions.ConvertToWebpImage(ServerPath, "Origin_" + filename1, false);
                    }
                    string Small = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\");
                    string path = Small + "Small_" + filename1;

                    using (FileStream fs = System.IO.File.Create(path))
                    {
                        coverimg.CopyTo(fs);
                        fs.Flush();
                    }

                    Image image1 = null;

                    // The small cover is always resized, whether or not the resize setting is on:
                    // half the configured size, or 188x100 by default. The Origin_ cover is kept
                    // as uploaded.
                    if (IsCoverImage)
                    {
                        image1 = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), Covers.Width / 2, Covers.Hieght / 2);
                    }
                    else
                    {
                        image1 = ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(data1)), 188, 100);

                    }

                    image1.Save(path);

                    //webp Convert Blog Cover Small
                    if (WebpEnable == 1)
                    {
                        string CheckWebpImage1 = ImageFunctions.ConvertToWebpImage(Small, "Small_" + filename1, false);
                    }
                    // Overwrites whatever cover name the form posted, so the saved record points
                    // at the new files.
                    objblog.BlogCoverImage = filename1;
                }

                #endregion

                #region Save Update

                Cms_Blog cms = new Cms_Blog();
                cms.LanguageId = objblog.LanguageId;

                // Keys are lower-cased and lose trailing hyphens, so "My-Post--" is compared and
                // stored as "my-post".
                if (objblog.KeyName != null)
                {
                    objblog.KeyName = objblog.KeyName.ToLower();
                    char[] charsToTrim = { '-' };
                    objblog.KeyName = objblog.KeyName.TrimEnd(charsToTrim);

                }

                // dupCountAll counts posts in any language whose key contains this key as a
                // substring, excluding the post itself. dupCount counts exact key matches in the
                // same language. A null key makes Contains throw, and the catch reports it.
                int dupCountAll = BlogBAL.SelectAll().Where(c => !string.IsNullOrEmpty(c.KeyName) && c.KeyName.Contains(objblog.KeyName) && c.BlogId != objblog.BlogId).Count();
                int dupCount = BlogBAL.SelectAll().Where(c => (c.KeyName == objblog.KeyName && c.BlogId != objblog.BlogId) && c.LanguageId == objblog.LanguageId).Count();

                // For a new post, an exact match in the same language is rejected. Otherwise a
                // suffix is added from the substring count: with "news" in another language,
                // dupCountAll is 1 and the key becomes "news-1". With "news" and "news-1" already
                // present, it is 2 and the key becomes "news-3".
                if (objblog.BlogId == 0)
                {
                    if (dupCount == 0)
                    {
                        if (dupCountAll != 0)
                        {
                            if (dupCountAll == 1)
                            {
                                objblog.KeyName = objblog.KeyName + "-" + dupCountAll;
                            }
                            else
                            {
                                objblog.KeyName = objblog.KeyName + "-" + (dupCountAll + 1);
                            }
                        }
                        // Only reached when no exact same-language duplicate exists.
                        BlogBAL.Add(objblog);
                        TempData["successmsg"] = "Blog is added successfully.";
                    }
                    else
                    {
                        TempData["errormsg"] = "Blog is already exists.";
                        _ = ViewBag.CategoryNameList = DynamicDropdownBL.FetChDropdownValue(objblog.LanguageId ?? 1);
                        _ = ViewBag.Language = BlogBAL.FetchLanguage();

                        // Returning the view keeps the posted values. Any image files written
                        // above stay on disk, and the model already carries their new names.
                        return View(objblog);
                    }
                }
                else
                {
                    // When editing, an exact same-language clash is not rejected at first. The
                    // same suffix rule is applied, and the check below decides whether the changed
                    // key is free.
                    if (dupCount != 0)
                    {
                        if (dupCountAll == 1)
                        {
                            objblog.KeyName = objblog.KeyName + "-" + dupCountAll;
                        }
                        else
                        {
                            objblog.KeyName = objblog.KeyName + "-" + (dupCountAll + 1);
                        }
                    }
                    // A second lookup confirms that the key, suffixed or not, is no longer used by
                    // another post in the same language; if it still is, the edit is refused.
                    if (BlogBAL.SelectAll().Any(c => c.KeyName == objblog.KeyName && c.BlogId != objblog.BlogId && c.LanguageId == objblog.LanguageId))
                    {
                        TempData["errormsg"] = "Blog is already exists.";
                        _ = ViewBag.CategoryNameList = DynamicDropdownBL.FetChDropdownValue(objblog.LanguageId ?? 1);
                        _ = ViewBag.Language = BlogBAL.FetchLanguage();

                        return View(objblog);
                    }
                    // Old image files are deleted only after the edit is saved, so a failed save
                    // never leaves the record pointing at deleted files.
                    BlogBAL.Edit(objblog);
                    // oldBlogImage is set whenever a new blog image was uploaded; only its Origin_
                    // and Small_ files are removed.
                    if (oldBlogImage != null)
                    {
                        string Org_OldPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\");
                        var orginoldpath = Org_OldPath + "Origin_" + oldBlogImage;
                        System.IO.File.Delete(orginoldpath);

                        string Small_OldPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\");
                        var smallpath = Small_OldPath + "Small_" + oldBlogImage;
                        System.IO.File.Delete(smallpath);
                    }
                    if (oldCoverImage != null)
                    {
                        // Cover files live in the Cover subfolder, so the paths are built from
                        // that folder rather than the blog-image one.
                        string Org_OldPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\");
                        var orginoldpath = Org_OldPath + "Origin_" + oldCoverImage;
                        System.IO.File.Delete(orginoldpath);

                        string Small_OldPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\");
                        var smallpath = Org_OldPath + "Small_" + oldCoverImage;
                        System.IO.File.Delete(smallpath);
                    }
                    TempData["successmsg"] = "Blog is updated successfully.";
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from validation, file I/O, image decoding or saving is shown as
                // the form's error message, with both dropdowns rebuilt.
                TempData["errormsg"] = ex.Message;
                _ = ViewBag.CategoryNameList = DynamicDropdownBL.FetChDropdownValue(objblog.LanguageId ?? 1);
                _ = ViewBag.Language = BlogBAL.FetchLanguage();

                return View(objblog);
            }

            // A successful add or edit redirects to the list, where the TempData success message
            // is read on the next request.
            return RedirectToAction("Index");
        }
        #endregion


        #region DynamicCategory By Language
        [HttpGet]
        public IActionResult GetCategoriesByLanguage(int languageId)
        {
            // Use `languageId` to fetch categories for the specified language
            var categories = DynamicDropdownBL.FetChDropdownValue(languageId);

            // Used by the form to reload the category dropdown when the admin picks a different
            // language.
            return Json(categories);
        }
        #endregion

        /// <summary>
        /// Returns the text "true" on success or the exception's message otherwise; the caller
        /// reads the string, not an HTTP status.
        /// </summary>
        public string DeleteBlog(int blogid)
        {
            try
            {
                BlogBAL.Delete(blogid);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Only BlogId is read from the posted model. The post is reloaded, its publish flag set,
        /// and it is saved in a new context. An unknown id makes the property set throw, which
        /// returns "false".
        /// </summary>
        public string ChangeBlogActivation(BlogModel objblog, bool status)
        {
            try
            {
                Cms_Blog blog = BlogBAL.FetchById(objblog.BlogId);
                blog.IsPublish = status;
                using (STPEntities entities = new STPEntities())
                {
                    entities.Cms_Blog.Update(blog);
                    entities.SaveChanges();
                }
                return "true";
            }
            catch (Exception EX)
            {
                // The error is kept in TempData, so it appears on the next page that reads it, not
                // in this string response.
                TempData["errormsg"] = EX.Message;
                return "false";
            }
        }
        /// <summary>
        /// Same flow as ChangeBlogActivation, but for the IsPopular flag.
        /// </summary>
        public string ChangeBlogActivationIsPopular(BlogModel objblog, bool status)
        {
            try
            {
                Cms_Blog blog = BlogBAL.FetchById(objblog.BlogId);
                blog.IsPopular = status;
                using (STPEntities entities = new STPEntities())
                {
                    entities.Cms_Blog.Update(blog);
                    entities.SaveChanges();
                }
                return "true";
            }
            catch (Exception EX)
            {
                TempData["errormsg"] = EX.Message;
                return "false";
            }
        }


        /// <summary>
        /// To check <see cref="Is_Key_Available"/>
        /// </summary>
        public JsonResult Is_Key_Available(string keyname, int blogid)
        {
            // Passes the key and the current post id to BlogBAL, which decides availability; the
            // id appears to let a post keep its own key.
            return BlogBAL.Is_Key_Available(keyname, blogid);
        }
    }
}
