/*
 * Admin actions that each load one company's portal settings row, overwrite a group of its fields
 * from the posted model, write it back through a matching PortalSettingsBL edit call, and then
 * reload the shared OBVATOStaticData.ST_PORTAL_SETTINGS cache from PortalSettingsBL.FetchAll. The
 * banner action also stores up to ten uploaded images under wwwroot and adjusts the banner link
 * URLs. It and the flight action also write text fields into a per-language record. Every action
 * ends with a redirect to PortalSettingsDetails carrying the company id and a tab id, and passes
 * the outcome message through TempData. An exception inside the try block is reported as the error
 * message on that redirect instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using ObbeMex;
using TalviNex.AdminModel;
using TalviNex;
using VALDEDOR;
using MELTAFEN;
using MELTAFEN.Models;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Areas.Admin.Classes;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        /// <summary>
        /// Handles the banner form. Each of the ten slots has an active flag, a link URL and an
        /// optional image file, matched by number to BannerNIsActive, BannerNLinkUrl and
        /// BannerNImageUrl. Slots are processed in order 1 to 10. The first upload that fails
        /// IsFileTypeValid stops the action with an error redirect before anything reaches the
        /// database. Image files already written for lower-numbered slots in the same post stay on
        /// disk.
        /// </summary>
        [AcceptVerbs("Post")]
        public ActionResult SavePortalSettingsBanner(TalviNex.AdminModel.PortalSettings objPortalSettings, IFormFile Banner1img, IFormFile Banner2img,
            IFormFile Banner3img, IFormFile Banner4img, IFormFile Banner5img,
            IFormFile Banner6img, IFormFile Banner7img, IFormFile Banner8img,
            IFormFile Banner9img, IFormFile Banner10img)
        {

            try
            {
                // MediaDataUrl is the base URL put in place of the #EmailTemplateImageUrl#
                // placeholder in BankDetails further down; a non-empty MISC_EmailTemplateImageUrl
                // value takes priority over the request-derived one.
                var MediaDataUrl = Shared.Value("MISC_EmailTemplateImageUrl").ToString();
                if (string.IsNullOrEmpty(MediaDataUrl))
                {
                    var index = (HttpContext.Request.Scheme + "://" + HttpContext.Request.Host.ToString() + HttpContext.Request.Path).IndexOf(HttpContext.Request.Path);
                    MediaDataUrl = (HttpContext.Request.Scheme + "://" + HttpContext.Request.Host.ToString() + HttpContext.Request.Path).Substring(0, index);
                }
                // Fixed base names for the stored images, one per slot. An upload is saved as this
                // name plus the uploaded file's own extension, so a new upload for the same slot
                // with the same extension replaces the earlier file.
                string Img1FileName = "AddBanner1";
                string Img2FileName = "AddBanner2";
                string Img3FileName = "AddBanner3";
                string Img4FileName = "AddBanner4";
                string Img5FileName = "AddBanner5";
                string Img6FileName = "AddBanner6";
                string Img7FileName = "AddBanner7";
                string Img8FileName = "AddBanner8";
                string Img9FileName = "AddBanner9";
                string Img10FileName = "AddBanner10";

                // The stored row is loaded first so that fields this form does not post keep their
                // stored values when the whole object is written back by EditBanner. An example is
                // the image URL of a slot with no new upload.
                MELTAFEN.Models.PortalSettings ST_PORTAL_SETTINGS = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);

                // Active flags for all ten slots are copied before any upload is validated, but
                // they reach the database only if the action gets as far as EditBanner.
                ST_PORTAL_SETTINGS.Banner1IsActive = objPortalSettings.Banner1IsActive;
                ST_PORTAL_SETTINGS.Banner2IsActive = objPortalSettings.Banner2IsActive;
                ST_PORTAL_SETTINGS.Banner3IsActive = objPortalSettings.Banner3IsActive;
                ST_PORTAL_SETTINGS.Banner4IsActive = objPortalSettings.Banner4IsActive;
                ST_PORTAL_SETTINGS.Banner5IsActive = objPortalSettings.Banner5IsActive;
                ST_PORTAL_SETTINGS.Banner6IsActive = objPortalSettings.Banner6IsActive;
                ST_PORTAL_SETTINGS.Banner7IsActive = objPortalSettings.Banner7IsActive;
                ST_PORTAL_SETTINGS.Banner8IsActive = objPortalSettings.Banner8IsActive;
                ST_PORTAL_SETTINGS.Banner9IsActive = objPortalSettings.Banner9IsActive;
                ST_PORTAL_SETTINGS.Banner10IsActive = objPortalSettings.Banner10IsActive;

                string strlinkAdd1 = "";
                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner1LinkUrl) ? "" : objPortalSettings.Banner1LinkUrl;
                // The pattern is anchored at the start of the string and looks only at the scheme
                // prefix before "://"; whatever follows is accepted as it stands.
                System.Text.RegularExpressions.Regex IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner1LinkUrl = "http://" + objPortalSettings.Banner1LinkUrl;
                }

                // Slot 2 repeats the slot 1 check. strlinkAdd1 is reused as scratch space for
                // every slot and holds only the current slot's link.
                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner2LinkUrl) ? "" : objPortalSettings.Banner2LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner2LinkUrl = "http://" + objPortalSettings.Banner2LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner3LinkUrl) ? "" : objPortalSettings.Banner3LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner3LinkUrl = "http://" + objPortalSettings.Banner3LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner4LinkUrl) ? "" : objPortalSettings.Banner4LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner4LinkUrl = "http://" + objPortalSettings.Banner4LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner5LinkUrl) ? "" : objPortalSettings.Banner5LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner5LinkUrl = "http://" + objPortalSettings.Banner5LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner6LinkUrl) ? "" : objPortalSettings.Banner6LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner6LinkUrl = "http://" + objPortalSettings.Banner6LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner7LinkUrl) ? "" : objPortalSettings.Banner7LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner7LinkUrl = "http://" + objPortalSettings.Banner7LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner8LinkUrl) ? "" : objPortalSettings.Banner8LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner8LinkUrl = "http://" + objPortalSettings.Banner8LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner9LinkUrl) ? "" : objPortalSettings.Banner9LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner9LinkUrl = "http://" + objPortalSettings.Banner9LinkUrl;
                }

                strlinkAdd1 = string.IsNullOrEmpty(objPortalSettings.Banner10LinkUrl) ? "" : objPortalSettings.Banner10LinkUrl;
                IsURLOrNot = new System.Text.RegularExpressions.Regex(@"^(http|https|www)://.*$");
                if (strlinkAdd1 != "" && !IsURLOrNot.IsMatch(strlinkAdd1))
                {
                    objPortalSettings.Banner10LinkUrl = "http://" + objPortalSettings.Banner10LinkUrl;
                }

                // A null file means no new image was posted for slot 1, so Banner1ImageUrl keeps
                // the value loaded from the database.
                if (Banner1img != null)
                {
                    // IsFileTypeValid decides whether the upload is accepted; the message shown on
                    // rejection names .jpeg, .jpg and .png.
                    if (IsFileTypeValid(Banner1img))
                    {

                        var file1 = Banner1img;
                        // Physical folder for banner images. It is the content root, then wwwroot,
                        // then the folder path with its forward slashes turned into backslashes,
                        // so the result ends in \Content\Site\PortalSettingsBannerImage.
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        // The full file path is the folder, a backslash, the slot's base name and
                        // the upload's own extension; for example, an upload named Summer.PNG for
                        // slot 1 becomes ...\AddBanner1.PNG. Because the extension comes from the
                        // upload, a later upload with a different extension leaves the older file
                        // beside the new one.
                        string fileName1 = appPath1 + "\\" + Img1FileName + Path.GetExtension(file1.FileName);

                        // File.Create makes the file or truncates an existing one of the same
                        // name. It throws if the folder does not exist, and the outer catch then
                        // reports that error.
                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner1img.CopyTo(fs);
                            fs.Flush();
                        }

                        // The stored value is the web-relative path of the same file with forward
                        // slashes, e.g. /Content/Site/PortalSettingsBannerImage/AddBanner1.PNG, so
                        // pages can use it directly as an image URL.
                        ST_PORTAL_SETTINGS.Banner1ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img1FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        // Returning here skips EditBanner, the language save and the cache reload,
                        // so none of the posted banner changes are stored. Image files already
                        // written in this request for lower-numbered slots remain on disk.
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }

                }
                // The link is copied whether or not an image was posted, so a cleared link field
                // stores whatever empty or null value was bound.
                ST_PORTAL_SETTINGS.Banner1LinkUrl = objPortalSettings.Banner1LinkUrl;



                // Slots 2 to 10 repeat slot 1's steps with their own file parameter, base name and
                // BannerN properties; only the numbers differ.
                if (Banner2img != null)
                {
                    if (IsFileTypeValid(Banner2img))
                    {
                        var file1 = Banner2img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img2FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner2img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner2ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img2FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner2LinkUrl = objPortalSettings.Banner2LinkUrl;


                // Slot 3. As in every slot, a rejected file returns at once, so slots after it are
                // not processed at all.
                if (Banner3img != null)
                {
                    if (IsFileTypeValid(Banner3img))
                    {
                        var file1 = Banner3img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img3FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner3img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner3ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img3FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner3LinkUrl = objPortalSettings.Banner3LinkUrl;

                if (Banner4img != null)
                {
                    if (IsFileTypeValid(Banner4img))
                    {
                        var file1 = Banner4img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img4FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner4img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner4ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img4FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner4LinkUrl = objPortalSettings.Banner4LinkUrl;

                if (Banner5img != null)
                {
                    if (IsFileTypeValid(Banner5img))
                    {
                        var file1 = Banner5img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img5FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner5img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner5ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img5FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner5LinkUrl = objPortalSettings.Banner5LinkUrl;

                if (Banner6img != null)
                {
                    if (IsFileTypeValid(Banner6img))
                    {
                        var file1 = Banner6img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img6FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner6img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner6ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img6FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner6LinkUrl = objPortalSettings.Banner6LinkUrl;

                if (Banner7img != null)
                {
                    if (IsFileTypeValid(Banner7img))
                    {
                        var file1 = Banner7img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img7FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner7img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner7ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img7FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner7LinkUrl = objPortalSettings.Banner7LinkUrl;

                if (Banner8img != null)
                {
                    if (IsFileTypeValid(Banner8img))
                    {
                        var file1 = Banner8img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img8FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner8img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner8ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img8FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }
                }
                ST_PORTAL_SETTINGS.Banner8LinkUrl = objPortalSettings.Banner8LinkUrl;

                if (Banner9img != null)
                {
                    if (IsFileTypeValid(Banner9img))
                    {

                        var file1 = Banner9img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img9FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner9img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner9ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img9FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }

                }
                ST_PORTAL_SETTINGS.Banner9LinkUrl = objPortalSettings.Banner9LinkUrl;

                // Slot 10 is the last upload. Once it passes, every posted image has been
                // validated and written, and only the database saves remain.
                if (Banner10img != null)
                {
                    if (IsFileTypeValid(Banner10img))
                    {
                        var file1 = Banner10img;
                        string appPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", "\\");
                        string fileName1 = appPath1 + "\\" + Img10FileName + Path.GetExtension(file1.FileName);

                        using (var fs = System.IO.File.Create(fileName1))
                        {
                            Banner10img.CopyTo(fs);
                            fs.Flush();
                        }

                        ST_PORTAL_SETTINGS.Banner10ImageUrl = ("/Content/Site/PortalSettingsBannerImage/" + Img10FileName + Path.GetExtension(file1.FileName));
                    }
                    else
                    {
                        TempData["errormsg"] = "Invalid File Format!Please Select file with extension .jpeg,.jpg,.png";
                        return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
                    }

                }
                ST_PORTAL_SETTINGS.Banner10LinkUrl = objPortalSettings.Banner10LinkUrl;

                // EditBanner runs before the language record is touched. If the language step
                // below throws, the banner changes are already stored.
                PortalSettingsBL.EditBanner(ST_PORTAL_SETTINGS);

                // A LanguageId of 0 selects the English record through ST_Language_English_Id, and
                // any other id is used as given. The record is looked up by language only;
                // CompanyId plays no part in this call.
                PortalSettings_Lang ST_PORTAL_SETTINGS_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? Convert.ToInt32(OBVATOStaticData.ST_Language_English_Id) : objPortalSettings.LanguageId);
                if (objPortalSettings.BankDetails != null)
                {
                    ST_PORTAL_SETTINGS_Lang.BankDetails = (objPortalSettings.BankDetails).Replace("#EmailTemplateImageUrl#", MediaDataUrl);
                }
                else
                {
                    // A null posted value is stored as an empty string, so readers of BankDetails
                    // get text rather than null.
                    ST_PORTAL_SETTINGS_Lang.BankDetails = "";
                }
                PortalSettingsBL.EditPortalSettings_Lang(ST_PORTAL_SETTINGS_Lang);

                // The cached settings are reloaded only after both saves succeed. This lets pages
                // reading OBVATOStaticData see the new values without a restart. On an early return
                // or an exception, the cache keeps its earlier contents.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();

                TempData["successmsg"] = "Settings have been Saved Successfully.";
                // Success returns to tab 11 of PortalSettingsDetails, the same tab used by every
                // outcome of this action.
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the page. Changes stored before the failure,
                // such as image files on disk or the banner row, are not undone.
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "11" });

            }
        }

        /// <summary>
        /// Sets only the B2CBackgroundImageIsActive flag for the company from Status and saves it
        /// with EditB2CBGImageIsActive; the outcome is shown on tab 11, the same tab as the banner
        /// settings.
        /// </summary>
        public ActionResult SavePortalSettingsB2CBGImageActivation(bool Status, int CompanyId)
        {

            try
            {
                // The full row is loaded first, so EditB2CBGImageIsActive receives an object whose
                // other fields hold their stored values.
                MELTAFEN.Models.PortalSettings ST_PORTAL_SETTINGS = PortalSettingsBL.FetchPortalSettingById(CompanyId);

                // Status is applied as posted, with no comparison to the current value, so posting
                // the same state again still saves and reloads the cache.
                ST_PORTAL_SETTINGS.B2CBackgroundImageIsActive = Status;

                PortalSettingsBL.EditB2CBGImageIsActive(ST_PORTAL_SETTINGS);

                // The cache reload makes the new flag visible to readers of
                // OBVATOStaticData.ST_PORTAL_SETTINGS. If the save throws, this line is skipped
                // and the cache keeps the old flag.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();

                TempData["successmsg"] = "Settings have been Saved Successfully.";
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = CompanyId, tabid = "11" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                // The error path returns to the same company and tab as success, with the
                // exception message in TempData.
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = CompanyId, tabid = "11" });

            }
        }

        /// <summary>
        /// Copies the VAT configuration from the form onto the company's stored row and saves it
        /// with EditVAT. The grid covers three regions (Local, GCC, Other) and four categories
        /// (Hotel, Insurance, MnG, Flight), with a rate, a code and an input-tax value for each
        /// pair. That gives 36 grid fields, plus six general VAT fields and Rate_Visa.
        /// </summary>
        public ActionResult SaveVATSettings(TalviNex.AdminModel.PortalSettings objPortalSettings)
        {
            try
            {
                // Every listed field is overwritten with whatever the bound model holds, even if
                // the form left it out. Fields not listed here keep the values loaded from the
                // database.
                MELTAFEN.Models.PortalSettings ST_PORTAL_SETTINGS = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);

                ST_PORTAL_SETTINGS.VATModule = objPortalSettings.VATModule;
                ST_PORTAL_SETTINGS.VATName = objPortalSettings.VATName;
                ST_PORTAL_SETTINGS.VATAgencyNumber = objPortalSettings.VATAgencyNumber;
                ST_PORTAL_SETTINGS.VAT_LocalCountry = objPortalSettings.VAT_LocalCountry;
                ST_PORTAL_SETTINGS.VAT_GCCCountry = objPortalSettings.VAT_GCCCountry;
                ST_PORTAL_SETTINGS.VAT_Supplier = objPortalSettings.VAT_Supplier;

                // Each group of four lines covers Hotel, Insurance, MnG and Flight in that order.
                // The Code_ and InputTax_ groups below follow the same region and category layout.
                ST_PORTAL_SETTINGS.Rate_LocalVATHotel = objPortalSettings.Rate_LocalVATHotel;
                ST_PORTAL_SETTINGS.Rate_LocalVATInsurance = objPortalSettings.Rate_LocalVATInsurance;
                ST_PORTAL_SETTINGS.Rate_LocalVATMnG = objPortalSettings.Rate_LocalVATMnG;
                ST_PORTAL_SETTINGS.Rate_LocalVATFlight = objPortalSettings.Rate_LocalVATFlight;

                ST_PORTAL_SETTINGS.Rate_GCCVATHotel = objPortalSettings.Rate_GCCVATHotel;
                ST_PORTAL_SETTINGS.Rate_GCCVATInsurance = objPortalSettings.Rate_GCCVATInsurance;
                ST_PORTAL_SETTINGS.Rate_GCCVATMnG = objPortalSettings.Rate_GCCVATMnG;
                ST_PORTAL_SETTINGS.Rate_GCCVATFlight = objPortalSettings.Rate_GCCVATFlight;

                ST_PORTAL_SETTINGS.Rate_OtherVATHotel = objPortalSettings.Rate_OtherVATHotel;
                ST_PORTAL_SETTINGS.Rate_OtherVATInsurance = objPortalSettings.Rate_OtherVATInsurance;
                ST_PORTAL_SETTINGS.Rate_OtherVATMnG = objPortalSettings.Rate_OtherVATMnG;
                ST_PORTAL_SETTINGS.Rate_OtherVATFlight = objPortalSettings.Rate_OtherVATFlight;

                // Codes follow the rates, region by region, in the same Local, GCC, Other order.
                ST_PORTAL_SETTINGS.Code_LocalVATHotel = objPortalSettings.Code_LocalVATHotel;
                ST_PORTAL_SETTINGS.Code_LocalVATInsurance = objPortalSettings.Code_LocalVATInsurance;
                ST_PORTAL_SETTINGS.Code_LocalVATMnG = objPortalSettings.Code_LocalVATMnG;
                ST_PORTAL_SETTINGS.Code_LocalVATFlight = objPortalSettings.Code_LocalVATFlight;

                ST_PORTAL_SETTINGS.Code_GCCVATHotel = objPortalSettings.Code_GCCVATHotel;
                ST_PORTAL_SETTINGS.Code_GCCVATInsurance = objPortalSettings.Code_GCCVATInsurance;
                ST_PORTAL_SETTINGS.Code_GCCVATMnG = objPortalSettings.Code_GCCVATMnG;
                ST_PORTAL_SETTINGS.Code_GCCVATFlight = objPortalSettings.Code_GCCVATFlight;

                ST_PORTAL_SETTINGS.Code_OtherVATHotel = objPortalSettings.Code_OtherVATHotel;
                ST_PORTAL_SETTINGS.Code_OtherVATInsurance = objPortalSettings.Code_OtherVATInsurance;
                ST_PORTAL_SETTINGS.Code_OtherVATMnG = objPortalSettings.Code_OtherVATMnG;
                ST_PORTAL_SETTINGS.Code_OtherVATFlight = objPortalSettings.Code_OtherVATFlight;

                // Input-tax values complete the grid; each region has one per category, as with
                // the rates and codes.
                ST_PORTAL_SETTINGS.InputTax_LocalVATHotel = objPortalSettings.InputTax_LocalVATHotel;
                ST_PORTAL_SETTINGS.InputTax_LocalVATInsurance = objPortalSettings.InputTax_LocalVATInsurance;
                ST_PORTAL_SETTINGS.InputTax_LocalVATMnG = objPortalSettings.InputTax_LocalVATMnG;
                ST_PORTAL_SETTINGS.InputTax_LocalVATFlight = objPortalSettings.InputTax_LocalVATFlight;

                ST_PORTAL_SETTINGS.InputTax_GCCVATHotel = objPortalSettings.InputTax_GCCVATHotel;
                ST_PORTAL_SETTINGS.InputTax_GCCVATInsurance = objPortalSettings.InputTax_GCCVATInsurance;
                ST_PORTAL_SETTINGS.InputTax_GCCVATMnG = objPortalSettings.InputTax_GCCVATMnG;
                ST_PORTAL_SETTINGS.InputTax_GCCVATFlight = objPortalSettings.InputTax_GCCVATFlight;

                ST_PORTAL_SETTINGS.InputTax_OtherVATHotel = objPortalSettings.InputTax_OtherVATHotel;
                ST_PORTAL_SETTINGS.InputTax_OtherVATInsurance = objPortalSettings.InputTax_OtherVATInsurance;
                ST_PORTAL_SETTINGS.InputTax_OtherVATMnG = objPortalSettings.InputTax_OtherVATMnG;
                ST_PORTAL_SETTINGS.InputTax_OtherVATFlight = objPortalSettings.InputTax_OtherVATFlight;

                // Rate_Visa has no region or category split.
                ST_PORTAL_SETTINGS.Rate_Visa = objPortalSettings.Rate_Visa;
                
                // EditVAT runs before the cache reload, so a save that throws leaves the cached
                // VAT settings as they were.
                PortalSettingsBL.EditVAT(ST_PORTAL_SETTINGS);
                
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();

                TempData["successmsg"] = "Settings have been Saved Successfully.";
                // VAT outcomes return to tab 13, unlike the banner and background actions, which
                // use tab 11.
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "13" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "13" });

            }
        }


        /// <summary>
        /// Saves the flight settings in two steps. Numeric and flag fields go onto the company row
        /// through Edit. Fare rules, three terms texts and bank details then go onto the language
        /// record through EditPortalSettings_Lang, followed by the cache reload. The outcome is
        /// shown on tab 2.
        /// </summary>
        [AcceptVerbs("Post")]
        public ActionResult SavePortalSettingsAir(TalviNex.AdminModel.PortalSettings objPortalSettings)
        {
            try
            {


                // Loading the row first keeps the fields this form does not post at their stored
                // values when Edit writes the object back.
                MELTAFEN.Models.PortalSettings ST_PORTAL_SETTINGS = PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                ST_PORTAL_SETTINGS.Air_UCCF_Migs_SF_IsApply = objPortalSettings.Air_UCCF_Migs_SF_IsApply;
                // Convert.ToDecimal turns a null reference into 0 and throws for a value it cannot
                // convert. A conversion that throws stops the action before Edit runs and is
                // reported through the catch.
                ST_PORTAL_SETTINGS.Air_MaxServiceFee = Convert.ToDecimal(objPortalSettings.Air_MaxServiceFee);
                ST_PORTAL_SETTINGS.Air_MinServiceFee = Convert.ToDecimal(objPortalSettings.Air_MinServiceFee);
                ST_PORTAL_SETTINGS.Air_PNR_QueueNo = objPortalSettings.Air_PNR_QueueNo;
                // Convert.ToInt16 holds the maximum search range to -32768..32767; a value such as
                // 40000 throws OverflowException and nothing is saved.
                ST_PORTAL_SETTINGS.Air_Search_MaxDays = Convert.ToInt16(objPortalSettings.Air_Search_MaxDays);
                ST_PORTAL_SETTINGS.Air_Search_MinHour = (byte)objPortalSettings.Air_Search_MinHour;
                ST_PORTAL_SETTINGS.Air_SF_On = objPortalSettings.Air_SF_On;
                ST_PORTAL_SETTINGS.Air_Ticketing_QueueNo = objPortalSettings.Air_Ticketing_QueueNo;
                
                ST_PORTAL_SETTINGS.Air_EmergencyEmail = objPortalSettings.Air_EmergencyEmail;
                // The form's Air_PaymentFee_Apply and Air_ResultCount go into row fields with
                // different names, Air_Is_PaymentFee_Apply and Air_Max_Results.
                ST_PORTAL_SETTINGS.Air_Is_PaymentFee_Apply = objPortalSettings.Air_PaymentFee_Apply;
                // Convert.ToByte accepts 0 to 255. A posted result count of 300 throws
                // OverflowException, which is caught below, and nothing is saved because Edit has
                // not run yet.
                ST_PORTAL_SETTINGS.Air_Max_Results = Convert.ToByte(objPortalSettings.Air_ResultCount);

                // Edit writes the row before the language record is loaded, so a failure in the
                // language step leaves the flight row already saved.
                PortalSettingsBL.Edit(ST_PORTAL_SETTINGS);

                // The language record is chosen the same way as in the banner action: an id of 0
                // means the English record.
                PortalSettings_Lang ST_PORTAL_SETTINGS_Lang = PortalSettingsBL.FetchPortalSetting_LangByLanguageId(objPortalSettings.LanguageId == 0 ? Convert.ToInt32(OBVATOStaticData.ST_Language_English_Id) : objPortalSettings.LanguageId);
                ST_PORTAL_SETTINGS_Lang.Air_FareCommonRules = objPortalSettings.Air_FareCommonRules;
                ST_PORTAL_SETTINGS_Lang.Terms = objPortalSettings.Terms;
                ST_PORTAL_SETTINGS_Lang.AATerms = objPortalSettings.AATerms;
                ST_PORTAL_SETTINGS_Lang.PobedaTerms = objPortalSettings.PobedaTerms;
                // Here BankDetails is stored exactly as posted, with no #EmailTemplateImageUrl#
                // replacement and no null-to-empty step. Saving this form for a language therefore
                // replaces the text the banner form stored for that language.
                ST_PORTAL_SETTINGS_Lang.BankDetails = objPortalSettings.BankDetails;
                PortalSettingsBL.EditPortalSettings_Lang(ST_PORTAL_SETTINGS_Lang);



                // Reloaded only after both the row and the language record are saved, so cached
                // flight limits and texts change together.
                OBVATOStaticData.ST_PORTAL_SETTINGS = PortalSettingsBL.FetchAll();

                TempData["successmsg"] = "Flight-Settings have been Saved Successfully.";
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "2" });
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
                // Errors return to tab 2 with only the exception message; a row already saved by
                // Edit stays saved.
                return RedirectToAction("PortalSettingsDetails", new { CompanyId = objPortalSettings.CompanyId, tabid = "2" });

            }
        }
    }
}
