/*
 * Runs the admin screens for CMS templates: a grid listing, a create/edit form, delete, activation
 * toggling, copying, and lookups for locations and key availability. All reads and writes go
 * through TemplateBAL, and every action creates a new instance of it. The form post normalises the
 * key, stores any uploaded logo and header image, and checks titles and keys against other
 * templates. A new key can be renamed through CommonHelper.NextFreeKey before the template is
 * added or edited. Status goes back to the views through TempData, and the dropdowns are filled
 * through ViewBag.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using VALDEDOR.Air;
using TalviNex;
using MELTAFEN.Models;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Lives in the Admin area, so its routes and views resolve under that area.
    /// </summary>
    [Area("Admin")]
    public class TemplateController : Controller
    {
        public ActionResult Index()
        {
            return View("Index");
        }

        /// <summary>
        /// Passes the grid's paging and sorting settings to TemplateBAL, which builds the JSON the
        /// listing grid reads.
        /// </summary>
        public JsonResult GetPagesData(GridSettings grid)
        {
            return new TemplateBAL().FetchPagesData(grid);
        }

        /// <summary>
        /// Fills the airline-code and language dropdowns before building the model. A TemplateId of
        /// 0 (the default when the query omits it) means a new template.
        /// </summary>
        public ActionResult ManageTemplates(int TemplateId = 0)
        {
            ViewBag.AirlineCodeList = new TemplateBAL().FetchAirlinesCodeList();
            ViewBag.Language = new TemplateBAL().FetchLanguage();
            Cms_Template template = new Cms_Template();

            // A new template starts inactive, so it can't go live until someone activates it.
            if (TemplateId == 0)
            {
                template.IsActive = false;
            }
            else
            {
                template = TemplateBAL.FetchById(TemplateId);
                template.TemplateTitle = template.TemplateTitle;
            }
            return View("ManageTemplates", template);
        }

        /// <summary>
        /// Autocomplete source: the typed term goes straight to AirportBL, which returns the JSON
        /// location list.
        /// </summary>
        [HttpGet]
        public JsonResult GetLocationList_TopDestination(string term)
        {
            return AirportBL.FetchLocationList(term);
        }

        /// <summary>
        /// Handles both create and edit; objtemplate.TemplateId of 0 means create. On success it
        /// redirects to Index. On a duplicate title or an exception it renders the form again with
        /// the posted values.
        /// </summary>
        [HttpPost]
        public ActionResult ManageTemplates(Cms_Template objtemplate, IFormFile airlinelogo, IFormFile headerImage)
        {
            try
            {
                // Objtemplate, with a capital O, is a separate fresh instance that only gets
                // LanguageId and TemplateTitle. The posted objtemplate is the one that is
                // validated and saved.
                Cms_Template Objtemplate = new Cms_Template();
                Objtemplate.LanguageId = objtemplate.LanguageId;
                // Normalises the key by lowercasing it and trimming trailing hyphens, so
                // "Paris-Deals--" becomes "paris-deals".
                if (objtemplate.KeyName != null)
                {
                    objtemplate.KeyName = objtemplate.KeyName.ToLower();
                    objtemplate.KeyName = objtemplate.KeyName.TrimEnd('-');

                }
                Objtemplate.TemplateTitle = objtemplate.TemplateTitle;
                // A rejected file type only sets TempData["errormsg"]; the save still goes on with
                // the previous logo value.
                if (airlinelogo != null)
                {
                    if (IsFileTypeValid(airlinelogo))
                    {
                        if (objtemplate.TemplateId != 0)
                        {
                            if(Objtemplate.AirlineLogo!=null)
                            //Edit Mode Delete Old Image
                            {
                                // Builds a Windows-style folder path: the "/" characters become
                                // "\". The file name is appended with no separator, so the stored
                                // name follows the "Origin_" prefix directly.
                                string original = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                                  ("/Uploads/CMS_Image/AirlineLogo/Origin_")
                                                      .Replace("~", "")
                                                      .Replace("/", "\\");
                                var originalFile = original + Objtemplate.AirlineLogo;
                                if (System.IO.File.Exists(originalFile))
                                {
                                    System.IO.File.Delete(originalFile);
                                }

                                // The same for the medium-size copy. The name is appended straight
                                // after "Medium", so "logo.png" resolves to "Mediumlogo.png"
                                // inside AirlineLogo.
                                string medium = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                                ("/Uploads/CMS_Image/AirlineLogo/Medium")
                                                    .Replace("~", "")
                                                    .Replace("/", "\\");
                                var mediumFile = medium + Objtemplate.AirlineLogo;
                                if (System.IO.File.Exists(mediumFile))
                                {
                                    System.IO.File.Delete(mediumFile);
                                }

                                string small = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                               ("/Uploads/CMS_Image/AirlineLogo/Small")
                                                   .Replace("~", "")
                                                   .Replace("/", "\\");
                                var smallFile = small + Objtemplate.AirlineLogo;
                                if (System.IO.File.Exists(smallFile))
                                {
                                    System.IO.File.Delete(smallFile);
                                }
                            }
                        }
                        // The file name returned by TemplateBAL.UploadImage replaces the logo on
                        // the object that gets saved.
                        objtemplate.AirlineLogo = TemplateBAL.UploadImage(airlinelogo);
                    }
                    else
                    {
                        string errormsg = "Invalid File Format for Company Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = errormsg;
                    }
                }


                // Follows the same pattern as the logo. Only the "Origin_" file under the Template
                // folder is removed, and there are no medium or small sizes.
                if (headerImage != null)
                {
                    if (IsFileTypeValid(headerImage))
                    {
                        if (objtemplate.TemplateId != 0)
                        {
                            if(Objtemplate.HeaderImage != null)
                            //Edit Mode Delete Old Image
                            {
                                string original = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" +
                                                 ("/Uploads/CMS_Image/Template/")
                                                     .Replace("~", "")
                                                     .Replace("/", "\\");
                                var originalFile = original + "Origin_" + Objtemplate.HeaderImage;
                                if (System.IO.File.Exists(originalFile))
                                {
                                    System.IO.File.Delete(originalFile);
                                }
                            }
                        }
                        // Stores the name returned by UploadHeaderImage as the template's header
                        // image.
                        objtemplate.HeaderImage = TemplateBAL.UploadHeaderImage(headerImage);
                    }
                    else
                    {
                        string errormsg = "Invalid File Format for Company Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = errormsg;
                    }
                }


                // count is the number of other templates whose key contains this key as a
                // substring. Both "paris" and "paris-deals" count when the key is "paris".
                int count = new TemplateBAL().SelectAll().Where(c => c.KeyName.Contains(objtemplate.KeyName) && c.TemplateId != objtemplate.TemplateId).Count();
                // counttemp is the number of other templates with exactly this title in the same
                // language.
                int counttemp = new TemplateBAL().SelectAll().Where(c => c.TemplateTitle == objtemplate.TemplateTitle && c.TemplateId != objtemplate.TemplateId && c.LanguageId == objtemplate.LanguageId).Count();

                if (objtemplate.TemplateId == 0)
                {
                    // Adding a title that already exists in the same language is rejected. The
                    // dropdowns are rebuilt because the returned view needs them again.
                    if (counttemp > 0)
                    {
                        TempData["errormsg"] = "Template already exists.";
                        ViewBag.Language = new TemplateBAL().FetchLanguage();
                        ViewBag.AirlineCodeList = new TemplateBAL().FetchAirlinesCodeList();
                        return View(objtemplate);
                    }
                    else
                    {
                        // A single match starts the suffix search at 1. Several matches start it
                        // one past the count, so 3 matches start at 4. All other templates' keys
                        // are passed in as the taken set.
                        if (count != 0)
                        {
                            if (count == 1)
                            {
                                objtemplate.KeyName = NextFreeKey(objtemplate.KeyName, count, objtemplate.TemplateId);
                            }
                            else
                                objtemplate.KeyName = NextFreeKey(objtemplate.KeyName, count + 1, objtemplate.TemplateId);
                        }
                        // Add runs only after the key has possibly been renamed, so the stored key
                        // is the adjusted one.
                        new TemplateBAL().Add(objtemplate);
                        TempData["successmsg"] = "Template is added successfully.";

                    }
                   
                }
                else
                {

                    // On edit, an unused title in language id 1 with a single key match keeps the
                    // key as posted. Every other case with matches goes through NextFreeKey, as in
                    // create.
                    if (count != 0)
                    {
                        if (count == 1)
                        {
                            if (counttemp == 0 && objtemplate.LanguageId == 1)
                            {
                                objtemplate.KeyName = objtemplate.KeyName;
                            }
                            else
                            {
                                objtemplate.KeyName = NextFreeKey(objtemplate.KeyName, count, objtemplate.TemplateId);
                            }
                        }
                        else
                            objtemplate.KeyName = NextFreeKey(objtemplate.KeyName, count + 1, objtemplate.TemplateId);
                    }
                    // Edit saves the whole posted object, including the image names set above.
                    new TemplateBAL().Edit(objtemplate);
                    TempData["successmsg"] = "Template is updated successfully.";
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an upload or database error, shows the exception message on
                // the re-rendered form, and the dropdowns are rebuilt.
                TempData["errormsg"] = ex.Message;
                ViewBag.Language = new TemplateBAL().FetchLanguage();
                ViewBag.AirlineCodeList = new TemplateBAL().FetchAirlinesCodeList();
                return View(objtemplate);
            }
            // The redirect after a successful post sends the user back to the listing.
            return RedirectToAction("Index");

        }

        /// <summary>
        /// Gathers every key except this template's own, so editing a template never collides with
        /// its own key, and hands them to the shared helper with the starting number.
        /// </summary>
        private string NextFreeKey(string keyName, int start, int templateId)
        {
            return ZendeFen.Classes.CommonHelper.NextFreeKey(keyName, new TemplateBAL().SelectAll().Where(c => c.TemplateId != templateId).Select(c => c.KeyName).ToList(), start);
        }

        /// <summary>
        /// Judges only by the declared content type. It accepts exactly "image/png", "image/jpeg"
        /// or "image/jpg", compared case-sensitively, and a null file or empty type gives false.
        /// </summary>
        public static bool IsFileTypeValid(IFormFile httpPostedFile)
        {
            bool isValid = false;
            if (httpPostedFile != null)
            {

                var contentType = httpPostedFile.ContentType;
                if (!String.IsNullOrEmpty(contentType))
                {
                    if (contentType == "image/png" || contentType == "image/jpeg" || contentType == "image/jpg")
                    {
                        isValid = true;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Returns the string "true" on success, or the exception message, so the calling script
        /// must compare against "true".
        /// </summary>
        public string DeletePages(int TemplateId)
        {
            try
            {
                new TemplateBAL().Delete(TemplateId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Loads the full record, flips IsActive, and saves the whole entity back. It answers
        /// "true" or "false", and on failure the message is also put in TempData.
        /// </summary>
        public string ChangePagesActivation(int TemplateId, bool status)
        {
            try
            {

                Cms_Template template = TemplateBAL.FetchById(TemplateId);
                template.IsActive = status;
                new TemplateBAL().Edit(template);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Passes the key and the current TemplateId to TemplateBAL, which decides availability and
        /// returns JSON.
        /// </summary>
        public JsonResult Is_Key_Available(string keyname, int TemplateId)
        {
            return new TemplateBAL().Is_Key_Available(keyname, TemplateId);
        }

        /// <summary>
        /// Builds a new template from an existing one rather than cloning the object. TemplateId is
        /// not copied, so Insert creates a separate record.
        /// </summary>
        public string FetchAndCopyTemplateData(int TemplateId)
        {
            try
            {
                Cms_Template objTemplate = TemplateBAL.FetchById(Convert.ToInt32(TemplateId));
                Cms_Template Objtemplate = new Cms_Template();
                // The "-Copy" suffix on both title and key keeps the duplicate apart from its
                // source, so "sale" becomes "sale-Copy".
                Objtemplate.TemplateTitle = objTemplate.TemplateTitle + "-Copy";
                Objtemplate.KeyName = objTemplate.KeyName + "-Copy";
                Objtemplate.Language = objTemplate.Language;
                Objtemplate.ServiceType = objTemplate.ServiceType;
                Objtemplate.FlightType = objTemplate.FlightType;
                Objtemplate.FareClass = objTemplate.FareClass;
                Objtemplate.Origin = objTemplate.Origin;
                Objtemplate.Destination = objTemplate.Destination;
                Objtemplate.DeptDate = objTemplate.DeptDate;
                Objtemplate.AddDeptDays = objTemplate.AddDeptDays;
                Objtemplate.ReturnDate = objTemplate.ReturnDate;
                Objtemplate.AddReturnDays = objTemplate.AddReturnDays;
                Objtemplate.MetaTitle = objTemplate.MetaTitle;
                Objtemplate.MetaTag = objTemplate.MetaTag;
                Objtemplate.MetaDescription = objTemplate.MetaDescription;
                Objtemplate.HeaderContent = objTemplate.HeaderContent;
                Objtemplate.BodyContent = objTemplate.BodyContent;
                Objtemplate.AirlineCodeList = objTemplate.AirlineCodeList;
                // The copy points to the same stored image file names; no files are duplicated on
                // disk.
                Objtemplate.AirlineLogo = objTemplate.AirlineLogo;
                Objtemplate.HeaderImage = objTemplate.HeaderImage;
                // The creator and creation time come from the current user and clock, while the
                // modification fields are carried over from the source.
                Objtemplate.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                Objtemplate.CreatedOn = DateTime.Now;
                Objtemplate.ModifiedBy = objTemplate.ModifiedBy;
                Objtemplate.ModifiedOn = objTemplate.ModifiedOn;
                Objtemplate.LanguageId = objTemplate.LanguageId;
                Objtemplate.IsActive = objTemplate.IsActive;
                TemplateBAL.Insert(Objtemplate);
                return "true";
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
