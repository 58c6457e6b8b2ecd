/*
 * Manages home page slider images and content categories for the admin area. An upload is checked
 * by extension and by decoding, then stored under wwwroot as an Origin_ copy plus a resized Big_
 * (slider) or Small_ (category) copy, both named from the current tick count, and converted to
 * WebP when the Cms_IsAutoWebp_Enable setting is 1. The record is then added or edited through
 * HomeSliderBAL or CategoryBAL, and an edit's previous files are deleted only after the record
 * update. File deletions go through IsInsideFolder, and outcomes reach the redirected page through
 * the TempData keys successmsg and errormsg.
 */
using Mapster;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// The controller has no fields; each action creates new BAL instances, so nothing is shared
    /// between requests.
    /// </summary>
    [Area("Admin")]
    public class WebsiteController : AdminBaseController
    {
        // GET: Admin/Website
        public ActionResult Index()
        {
            return View();
        }

        #region ================== Home SLIDER ==================

        public ActionResult HomeSlider()
        {
            return View("HomeSlider");
        }

        /// <summary>
        /// Id 0 gives a new slider that starts hidden; any other id loads the stored slider. The
        /// language list is put in ViewBag for the partial view.
        /// </summary>
        public ActionResult ManageSlider(int sliderid = 0)
        {
            ViewBag.Language = new HomeSliderBAL().FetchLanguage();
            Cms_Slider objSlider = new Cms_Slider();
            if (sliderid == 0)
            {
                objSlider.Visible = false;
            }
            else
            {
                objSlider = new HomeSliderBAL().FetchById(sliderid);
            }
            return PartialView("_ManageSlider", objSlider);
        }

        /// <summary>
        /// The posted form binds to a Cms_Slider and the image file is optional, so an edit can
        /// change text fields without a new upload.
        /// </summary>
        [HttpPost]
        public ActionResult SaveSliderImage(Cms_Slider objslider, IFormFile imgslider)
        {
            try
            {
                // SET DEFAULT  SLIDER POSITION
                objslider.SliderNumber = 1;

                bool resizeimage = false;
                // The "Cms_Slider" size setting turns on resizing to half its size only when both
                // width and height are positive; otherwise the fixed 1600 x 500 size below is
                // used.
                ImageSizeMaster image = Cms_SettingBAL.getImageWidthHieght("Cms_Slider");
                // An empty setting counts as "0"; WebP conversion runs only when the value parses
                // to exactly 1.
                int IsAutoWebpConvert = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));
                if (image != null && image.Width > 0 && image.Hieght > 0)
                {
                    resizeimage = true;
                }
                string oldImageFile = null;
                if (imgslider != null)
                {
                    // Only the extension of the client file name is checked here,
                    // case-insensitively, so "Photo.PNG" passes; the content is checked by
                    // decoding further down.
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(System.IO.Path.GetExtension(imgslider.FileName).ToLowerInvariant()))
                    {
                        throw new InvalidOperationException("Invalid image file type.");
                    }
                    // When editing, the old files are named from the ImageFile posted with the
                    // form. They are removed after the update, since the new upload gets a
                    // different, tick-based name.
                    if (objslider.SliderId != 0)
                    {
                        oldImageFile = objslider.ImageFile;
                    }
                    // SAVE SLIDER IMAGE
                    string FilePath3 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                    // The folder path is the content root, then "wwwroot", then the upload folder
                    // with its forward slashes turned into backslashes; the folder is created on
                    // the first upload.
                    if (!System.IO.Directory.Exists(FilePath3))
                    {
                        System.IO.Directory.CreateDirectory(FilePath3);
                    }
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    imgslider.CopyTo(memoryStream);
                    byte[] PImg = memoryStream.GetBuffer();
                    System.IO.FileInfo info = new System.IO.FileInfo(imgslider.FileName);
                    // The stored name is the tick count plus the original extension; the Origin_
                    // and Big_ prefixes are added per copy, and only the bare name goes into the
                    // record.
                    string FileName = DateTime.Now.Ticks.ToString() + info.Extension;
                    string FilePath2 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                    string strPath2 = FilePath2 + "Origin_" + FileName;
                    // Decoding the upload once and disposing it rejects data that is not a
                    // readable image before any file is written; the exception reaches the catch
                    // and is shown as errormsg.
                    System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)).Dispose();
                    // The untouched upload is written as Origin_ plus the name; the form file is
                    // copied again for each file written.
                    using (System.IO.FileStream fs = System.IO.File.Create(strPath2))
                    {
                        imgslider.CopyTo(fs);
                        fs.Flush();
                    }
                    // IMAGE CONVERT TO WEBP FORMATE
                    if (IsAutoWebpConvert == 1)
                    {
                        // The status string returned by the conversion is not checked.
                        string Webp_Status = ImageFunctions.ConvertToWebpImage(FilePath2, "Origin_" + FileName, false);
                    }
                    string path = "/Uploads/CMS_Image/Slider/Big_" + FileName;
                    string FilePath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                    string strPath = FilePath1 + "Big_" + FileName;
                    // Big_ is first written with the raw upload and then overwritten by the
                    // resized image at img.Save below.
                    using (System.IO.FileStream fs = System.IO.File.Create(strPath))
                    {
                        imgslider.CopyTo(fs);
                        fs.Flush();
                    }
                    System.Drawing.Image img = null;
                    if (resizeimage == true)
                    {
                        // With a configured size the image is resized to half of it, e.g. 1920 x
                        // 600 becomes 960 x 300; integer division means 1921 also gives 960.
                        img = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)), image.Width / 2, image.Hieght / 2);
                    }
                    else
                    {
                        img = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)), 1600, 500);
                    }
                    img.Save(strPath);
                    if (IsAutoWebpConvert == 1)
                    {
                        string Webp_Status = ImageFunctions.ConvertToWebpImage(FilePath1, "Big_" + FileName, false);
                    }

                    // ImageFile changes only when a file was uploaded; an edit without a new file
                    // keeps the ImageFile value posted with the form.
                    objslider.ImageFile = FileName;
                }
                Cms_Slider Slider = new Cms_Slider();
                Slider.LanguageId = objslider.LanguageId;
                ViewBag.LanguageId = objslider.LanguageId;
                // SliderId 0 means insert; any other id makes the posted values replace the stored
                // slider.
                if (objslider.SliderId == 0)
                {
                    new HomeSliderBAL().Add(objslider);
                    TempData["successmsg"] = "Slider is added successfully .";
                }
                else
                {
                    new HomeSliderBAL().Edit(objslider);
                    // Old files are removed only after Edit returns, so a failed update never
                    // leaves the record naming files that were already deleted.
                    if (oldImageFile != null)
                    {
                        string FilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                        string strPathOld = FilePath + "Origin_" + oldImageFile;
                        // IsInsideFolder stops a posted ImageFile value from pointing the delete
                        // at a file outside the slider folder.
                        if (IsInsideFolder(FilePath, strPathOld))
                        {
                            System.IO.File.Delete(strPathOld);
                        }
                        string FilePathOld1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                        string strPath1 = FilePathOld1 + "Big_" + oldImageFile;
                        if (IsInsideFolder(FilePathOld1, strPath1))
                        {
                            System.IO.File.Delete(strPath1);
                        }
                    }
                    TempData["successmsg"] = "Slider is updated successfully.";
                }
                // Success and failure both end on the HomeSlider page, which shows whichever
                // TempData message was set.
                return RedirectToAction("HomeSlider");
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return RedirectToAction("HomeSlider");
            }
        }

        /// <summary>
        /// The list is rendered as a partial for one language at a time.
        /// </summary>
        public ActionResult SliderImageList(int LanguageId)
        {
            // Zero or negative language ids fall back to 1, e.g. LanguageId 0 lists the sliders of
            // language 1.
            LanguageId = LanguageId <= 0 ? 1 : LanguageId;
            ViewBag.LanguageId = LanguageId;

            // All sliders are loaded and then filtered by language in memory.
            List<Cms_Slider> lst = new HomeSliderBAL().SelectAll().Where(x => x.LanguageId == LanguageId).ToList();
            return PartialView("_SliderImageList", lst);
        }

        public string DeleteSliderImage(int sliderid)
        {
            try
            {
                // An unknown id leaves slider null, so reading ImageFile throws and the method
                // answers "false".
                Cms_Slider slider = new HomeSliderBAL().FetchById(sliderid);
                string image = slider.ImageFile;
                // The record is deleted before its files; each file delete is skipped when the
                // path leaves the slider folder or the file is already gone.
                new HomeSliderBAL().Delete(sliderid);
                string FilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                string strPath = FilePath + "Origin_" + image;
                if (IsInsideFolder(FilePath, strPath) && System.IO.File.Exists(strPath))
                {
                    System.IO.File.Delete(strPath);
                }
                string FilePath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace(@"/", @"\");
                string strPath1 = FilePath1 + "Big_" + image;
                if (IsInsideFolder(FilePath1, strPath1) && System.IO.File.Exists(strPath1))
                {
                    System.IO.File.Delete(strPath1);
                }
                TempData["successmsg"] = "Image is deleted successfully.";
                // The answer is the plain string "true" or "false", not JSON; on failure the
                // message also goes to TempData for the next page load.
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Loads the slider, sets Visible and saves it through Edit. Unlike the other toggles, a
        /// failure returns the exception message itself instead of "false".
        /// </summary>
        public string ChangeVisibility(int sliderid, bool Status)
        {
            try
            {
                Cms_Slider objslider = new HomeSliderBAL().FetchById(sliderid);
                objslider.Visible = Status;
                new HomeSliderBAL().Edit(objslider);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return ex.Message;
            }
        }

        #endregion

        //-------------------------------------- CATEGORY --------------------------------------- //

        #region ================================== CATEGORY ==============================

        public ActionResult Category()
        {
            return View("Category");
        }

        /// <summary>
        /// Grid settings go straight to CategoryBAL, which builds the JSON result.
        /// </summary>
        public JsonResult GetCategory(GridSettings grid)
        {
            return new CategoryBAL().FetchCategoryData(grid);
        }

        /// <summary>
        /// Id 0 gives a new category that starts neither featured nor visible; otherwise the stored
        /// category is mapped onto the metadata model with Mapster's Adapt.
        /// </summary>
        public ActionResult ManageCategory(int categoryid = 0)
        {
            CategoryMetadata objCategory = new CategoryMetadata();
            ViewBag.Language = new CategoryBAL().FetchLanguage();
            if (categoryid == 0)
            {
                objCategory.Featured = false;
                objCategory.Visible = false;
            }
            else
            {
                Cms_Category category = new CategoryBAL().FetchById(categoryid);
                objCategory = category.Adapt<CategoryMetadata>();
            }
            return View(objCategory);
        }

        /// <summary>
        /// The image file is optional; without it, the Image value posted with the form is kept.
        /// </summary>
        [HttpPost]
        public ActionResult ManageCategory(CategoryMetadata objcategory, IFormFile categoryimage)
        {
            try
            {
                int IsAutoWebpConvert = Convert.ToInt32(String.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));
                Cms_Category category = new Cms_Category();
                Cms_Category cat = new Cms_Category();
                cat.LanguageId = objcategory.LanguageId;
                // Keys are lowercased and trailing hyphens removed, e.g. "Summer-Tours--" becomes
                // "summer-tours"; hyphens inside the key stay.
                if (objcategory.KeyName != null)
                {
                    objcategory.KeyName = objcategory.KeyName.ToLower();
                    char[] toRemove = new char[] { '-' };
                    objcategory.KeyName = objcategory.KeyName.TrimEnd(toRemove);
                }
                // Is Comfortable for resize image
                bool resizeimage = false;
                // Same rule as for the slider: resize to half the "Cms_Category" setting only when
                // both sides are positive, else use 365 x 190.
                ImageSizeMaster image = Cms_SettingBAL.getImageWidthHieght("Cms_Category");
                if (image != null && image.Width > 0 && image.Hieght > 0)
                {
                    resizeimage = true;
                }

                string oldImage = null;
                // Upload steps mirror SaveSliderImage, with Small_ in place of Big_ and the
                // Category folder.
                if (categoryimage != null)
                {
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(System.IO.Path.GetExtension(categoryimage.FileName).ToLowerInvariant()))
                    {
                        throw new InvalidOperationException("Invalid image file type.");
                    }
                    // When editing, the Origin_ and Small_ files of the previous image are
                    // removed after the update; the Exists checks make a missing file harmless.
                    if (objcategory.CategoryId != 0)
                    {
                        oldImage = objcategory.Image;
                    }
                    string FilePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                    if (!System.IO.Directory.Exists(FilePath))
                    {
                        System.IO.Directory.CreateDirectory(FilePath);
                    }
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    categoryimage.CopyTo(memoryStream);
                    byte[] PImg = memoryStream.GetBuffer();
                    System.IO.FileInfo info = new System.IO.FileInfo(categoryimage.FileName);
                    string FileName = DateTime.Now.Ticks.ToString() + info.Extension;
                    string FilePathorginal = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                    string strPathOriginal = FilePathorginal + "Origin_" + FileName;
                    // Same decode check as the slider upload: an unreadable image throws before
                    // any file is written.
                    System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)).Dispose();
                    using (System.IO.FileStream fs = System.IO.File.Create(strPathOriginal))
                    {
                        categoryimage.CopyTo(fs);
                        fs.Flush();
                    }
                    // IMAGE CONVERT TO WEBP FORMATE
                    if (IsAutoWebpConvert == 1)
                    {
                        string Webp_Status = ImageFunctions.ConvertToWebpImage(FilePathorginal, "Origin_" + FileName, false);
                    }
                    // Small_ is written raw first and then overwritten by the resized image at
                    // img.Save below.
                    string FilePathMedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                    string strPathMedium = FilePathMedium + "Small_" + FileName;
                    using (System.IO.FileStream fs = System.IO.File.Create(strPathMedium))
                    {
                        categoryimage.CopyTo(fs);
                        fs.Flush();
                    }
                    System.Drawing.Image img = null;
                    if (resizeimage == true)
                    {
                        // E.g. a configured 800 x 400 gives a Small_ image of 400 x 200.
                        img = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)), image.Width / 2, image.Hieght / 2);
                    }
                    else
                    {
                        img = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(PImg)), 365, 190);
                    }
                    img.Save(strPathMedium);
                    if (IsAutoWebpConvert == 1)
                    {
                        string Webp_Status = ImageFunctions.ConvertToWebpImage(FilePathMedium, "Small_" + FileName, false);
                    }
                    // oldImage was captured before this line, so the previous name is still known
                    // for the delete after Edit.
                    objcategory.Image = FileName;
                }
                // Counts other categories whose key contains the new key as a substring, not only
                // exact matches: with key "tour", existing keys "tour" and "tours" give 2. The
                // category being edited is left out by its id.
                int status2 = new CategoryBAL().FetchAll().Where(c => c.KeyName.Contains(objcategory.KeyName) && c.CategoryId != objcategory.CategoryId).Count();
                if (objcategory.CategoryId == 0)
                {
                    #region InSertion
                    // A count of 1 passes 1 as the starting number and any higher count passes the
                    // count plus 1, e.g. 3 matches start at 4; the key actually chosen comes from
                    // CommonHelper.NextFreeKey.
                    if (status2 != 0)
                    {
                        if (status2 == 1)
                        {
                            objcategory.KeyName = NextFreeKey(objcategory.KeyName, status2, objcategory.CategoryId);
                        }
                        else
                        {
                            objcategory.KeyName = NextFreeKey(objcategory.KeyName, status2 + 1, objcategory.CategoryId);
                        }
                    }
                    // The form model is mapped to the entity only after the key is settled, so the
                    // adjusted key is what gets stored.
                    category = objcategory.Adapt<Cms_Category>();
                    new CategoryBAL().Add(category);
                    TempData["successmsg"] = "Category is added successfully .";
                    #endregion
                }
                else
                {
                    #region Updation
                    // Same key adjustment as on insert, so saving an edit can also change the
                    // category's existing key.
                    if (status2 != 0)
                    {
                        if (status2 == 1)
                        {
                            objcategory.KeyName = NextFreeKey(objcategory.KeyName, status2, objcategory.CategoryId);
                        }
                        else
                        {
                            objcategory.KeyName = NextFreeKey(objcategory.KeyName, status2 + 1, objcategory.CategoryId);
                        }
                    }
                    category = objcategory.Adapt<Cms_Category>();
                    new CategoryBAL().Edit(category);
                    // Previous Origin_ and Small_ files are removed only after Edit returns, for
                    // the same reason as with the slider.
                    if (oldImage != null)
                    {
                        //THEN DELETE IMAGE FROM FOLDER
                        string FilePathoriginal = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                        string strPathorginal = FilePathoriginal + "Origin_" + oldImage;
                        if (IsInsideFolder(FilePathoriginal, strPathorginal) && System.IO.File.Exists(strPathorginal))
                        {
                            System.IO.File.Delete(strPathorginal);
                        }
                        string FilePathmedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                        string strPathMediumOld = FilePathmedium + "Small_" + oldImage;
                        if (IsInsideFolder(FilePathmedium, strPathMediumOld) && System.IO.File.Exists(strPathMediumOld))
                        {
                            System.IO.File.Delete(strPathMediumOld);
                        }
                    }
                    TempData["successmsg"] = "Category is updated successfully.";
                    #endregion
                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                // ViewBag is empty in this POST request, so the language list is loaded again
                // before the form is shown with the posted values and the error message.
                ViewBag.Language = new CategoryBAL().FetchLanguage();
                return View(objcategory);
            }
            return RedirectToAction("Category");
        }

        /// <summary>
        /// Gathers every other category's key, leaving this category out by id as the count above
        /// does, and lets the shared helper pick the key from that list and the starting number.
        /// </summary>
        private string NextFreeKey(string keyName, int start, int categoryId)
        {
            return ZendeFen.Classes.CommonHelper.NextFreeKey(keyName, new CategoryBAL().FetchAll().Where(c => c.CategoryId != categoryId).Select(c => c.KeyName).ToList(), start);
        }

        public string DeleteCategory(int categoryid)
        {
            try
            {
                // A category still used by packages is not deleted; the caller gets the same
                // "false" as on an error, and no message is set.
                int cnt = new PackageBAL().CountPackageByCategory(categoryid);
                if (cnt > 0)
                {
                    return "false";
                }
                else
                {
                    Cms_Category objcategory = new CategoryBAL().FetchById(categoryid);
                    // The record is deleted first and then the Origin_ and Small_ files, each only
                    // if it lies directly in the category folder and exists.
                    new CategoryBAL().Delete(categoryid);
                    //THEN DELETE IMAGE FROM FOLDER
                    string FilePathoriginal = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                    string strPathorginal = FilePathoriginal + "Origin_" + objcategory.Image;
                    if (IsInsideFolder(FilePathoriginal, strPathorginal) && System.IO.File.Exists(strPathorginal))
                    {
                        System.IO.File.Delete(strPathorginal);
                    }
                    string FilePathmedium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace(@"/", @"\");
                    string strPathMedium = FilePathmedium + "Small_" + objcategory.Image;
                    if (IsInsideFolder(FilePathmedium, strPathMedium) && System.IO.File.Exists(strPathMedium))
                    {
                        System.IO.File.Delete(strPathMedium);
                    }
                    return "true";
                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Loads the category, sets Visible and saves it through Edit; an unknown id throws inside
        /// the try and the answer is "false".
        /// </summary>
        public string ChangeCategoryVisibilty(int categoryid, bool status)
        {
            try
            {
                Cms_Category objcategory = new CategoryBAL().FetchById(categoryid);
                objcategory.Visible = status;
                new CategoryBAL().Edit(objcategory);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Both paths are made absolute. The path must start with the folder (case-insensitive), be
        /// longer than it, and have the folder as its immediate directory. A name with a separator,
        /// such as "sub\x.png", lands in a subfolder and is refused, and so is a name whose ".."
        /// climbs out of the folder.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string fullFolder = System.IO.Path.GetFullPath(folder);
            string fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase)
                && fullPath.Length > fullFolder.Length
                && System.IO.Path.GetDirectoryName(fullPath).TrimEnd('\\', '/').Equals(fullFolder.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Works like ChangeCategoryVisibilty but sets Featured.
        /// </summary>
        public string ChangeCategoryFeatured(int categoryid, bool status)
        {
            try
            {
                Cms_Category objcategory = new CategoryBAL().FetchById(categoryid);
                objcategory.Featured = status;
                new CategoryBAL().Edit(objcategory);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        #endregion
    }
}
