/*
 * These admin settings actions work with stored settings and uploaded files. One returns the
 * AES-encrypted form of a string. One turns a config key name into the public URL of a matching
 * file under wwwroot/ServiceRQRS/Config. One lists the distinct key-name prefixes for a partial
 * view. The largest copies a posted portal-settings form onto the stored company row and language
 * row, swaps in any uploaded logos, saves, deletes replaced image files and reloads the shared
 * TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS cache. Outcomes reach the PortalSettingsDetails
 * page through the TempData keys "successmsg" and "errormsg".
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : Classes.AdminBaseController
    {
        /// <summary>
        /// Returns JSON whose Data property holds what ZentaVik.Encryptions.Encrypt_AESString gives
        /// for the input string; the input is passed through unchecked.
        /// </summary>
        public ActionResult GetEncryptValue(string DecryptString)
        {
            var enValue = ZentaVik.Encryptions.Encrypt_AESString(DecryptString);
            var result = Json(new { Data = enValue });
            return result;
        }


        /// <summary>
        /// Returns JSON, not file contents: Data holds the URL of the first file named KeyName with
        /// any extension, or an empty string when none matches or the name is rejected.
        /// </summary>
        public ActionResult DownloadConfigFile(string KeyName)
        {
            try
            {
                // The URL base is the request scheme, "://" and the host, including any port, so
                // the link points back at the server that answered.
                string baseUrl = Request.Scheme + Uri.SchemeDelimiter + Request.Host.ToString();
                string manipulate = string.Empty;
                string configUploadFolder = "~/ServiceRQRS/Config";
                // This becomes ContentRootPath + "wwwroot" + "\ServiceRQRS\Config". Nothing is
                // inserted between the two, so the path only joins correctly when ContentRootPath
                // ends in a separator.
                var folderPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + configUploadFolder.Replace("~", "").Replace("/", "\\");
                // The same folder is reused as the URL path "/ServiceRQRS/Config/".
                configUploadFolder = configUploadFolder.Replace("~", "") + "/";
                // Names that carry a directory part, a slash, a backslash or a colon get an empty
                // Data. This keeps the search pattern inside folderPath. A null KeyName is not
                // rejected here and turns into the pattern ".*".
                if (KeyName != null && (Path.GetFileName(KeyName) != KeyName || KeyName.IndexOfAny(new[] { '/', '\\', ':' }) >= 0))
                {
                    return Json(new { Data = manipulate });
                }
                // For example, KeyName "Rates" gives the pattern "Rates.*", which matches
                // "Rates.json". When several files match, only the first one the file system
                // returns is used.
                string[] configFileNames = Directory.GetFiles(folderPath, KeyName + ".*");
                if (configFileNames.Length > 0)
                {
                    // The file name is the last backslash-separated segment, so
                    // "...\Config\Rates.json" gives "Rates.json" and the URL baseUrl +
                    // "/ServiceRQRS/Config/Rates.json".
                    string[] configFileSplit = configFileNames[0].Split('\\');
                    manipulate = baseUrl + configUploadFolder + configFileSplit[configFileSplit.Length - 1].ToString();
                }

                return Json(new { Data = manipulate });
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing folder, yields an Error property instead of
                // Data, so callers have to check for both.
                return Json(new { Error = ex.Message });
            }
        }


        /// <summary>
        /// Builds the list the _ConfigSettings partial reads from ViewBag.dllList: each stored key
        /// name cut at its first underscore.
        /// </summary>
        [HttpGet]
        public ActionResult Configsettinglist()
        {
            List<string> namesOnly = new List<string>();
            List<MELTAFEN.Models.Config> dtLst = VALDEDOR.ConfigSettingBL.FetchAllList();
            foreach (MELTAFEN.Models.Config stp in dtLst)
            {
                // "Rates_Timeout" gives "Rates". A name with no underscore (index -1) or one that
                // starts with an underscore (index 0) is skipped.
                int Firstindex = stp.KeyName.IndexOf('_');
                if (Firstindex > 0)
                {
                    namesOnly.Add(stp.KeyName.Remove(Firstindex));
                }
            }
            // Distinct drops repeats but keeps the order in which each prefix first appears.
            ViewBag.dllList = namesOnly.Distinct().ToList();
            return View("PortalSettings/_ConfigSettings");
        }
        /// <summary>
        /// Each of the four files binds from the form field of the same name. An absent file is
        /// null and leaves its stored path unchanged.
        /// </summary>
        [AcceptVerbs("Post")]
        public ActionResult SavePortalSettings(TalviNex.AdminModel.PortalSettings objPortalSettings, IFormFile companylogo, IFormFile B2BLogo, IFormFile B2BHLogo, IFormFile AdminLogo)
        {
            try
            {
                // The stored company row is loaded by the posted CompanyId and overwritten field
                // by field, so any column not assigned below keeps its stored value.
                MELTAFEN.Models.PortalSettings existingDetails = VALDEDOR.PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
                existingDetails.Email_Support = objPortalSettings.Email_Support;
                existingDetails.CompanyId = objPortalSettings.CompanyId;
                existingDetails.CityCode = objPortalSettings.CityCode;
                existingDetails.CountryCode = objPortalSettings.CountryCode;
                existingDetails.State = objPortalSettings.State;
                // State, FaceBookURL, Fax, Phone, TwitterURL, Website, SiteUrl and ZipCode are
                // stored as "" when posted as null. The other copied fields keep null as posted.
                if (objPortalSettings.State == null)
                {
                    existingDetails.State = "";
                }
                existingDetails.Email_UserRegistration = objPortalSettings.Email_UserRegistration;
                existingDetails.FaceBookURL = objPortalSettings.FaceBookURL;
                if (objPortalSettings.FaceBookURL == null)
                {
                    existingDetails.FaceBookURL = "";
                }
                existingDetails.Fax = objPortalSettings.Fax;
                if (objPortalSettings.Fax == null)
                {
                    existingDetails.Fax = "";
                }
                existingDetails.Phone = objPortalSettings.Phone;
                if (objPortalSettings.Phone == null)
                {
                    existingDetails.Phone = "";
                }
                existingDetails.SMS_FailTicketing = objPortalSettings.SMS_FailTicketing;
                existingDetails.TwitterURL = objPortalSettings.TwitterURL;
                if (objPortalSettings.TwitterURL == null)
                {
                    existingDetails.TwitterURL = "";
                }
                existingDetails.Website = objPortalSettings.Website;
                if (objPortalSettings.Website == null)
                {
                    existingDetails.Website = "";
                }
                existingDetails.SiteUrl = objPortalSettings.SiteURL;
                if (objPortalSettings.SiteURL == null)
                {
                    existingDetails.SiteUrl = "";
                }
                existingDetails.ZipCode = objPortalSettings.ZipCode;
                if (objPortalSettings.ZipCode == null)
                {
                    existingDetails.ZipCode = "";
                }
                existingDetails.NextOrderNo = objPortalSettings.NextOrderNo;
                // A null posted value becomes 0 here.
                existingDetails.B2CCustomer = Convert.ToInt32(objPortalSettings.B2CCustomer);
                existingDetails.Air_FlightBookingsEmail = objPortalSettings.Air_FlightBookingsEmail;
                // For each logo, the old image with the same name is deleted from the Large,
                // Medium and Small folders only after the row naming the new one is saved, so a
                // failed upload or save leaves the stored path naming files that still exist.
                string oldAdminLogo = null;
                // The admin logo lives on the company row, not the language row, so its previous
                // name is held in oldAdminLogo apart from oldLogos. If AdminLogoPath was null, no
                // old file is deleted later.
                if (AdminLogo != null)
                {
                    if (IsFileTypeValid(AdminLogo))
                    {
                        oldAdminLogo = existingDetails.AdminLogoPath;
                        existingDetails.AdminLogoPath = VALDEDOR.PortalSettingsBL.UploadImage(AdminLogo, objPortalSettings.LanguageId);
                    }
                    else
                    {
                        string ErrorMessage = "Invalid File Format for Company Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = ErrorMessage;
                        // Returning here happens before any save, so neither row changes in the
                        // database.
                        return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
                    }
                }


                // A LanguageId of 0 falls back to the English row, which keeps its own LanguageId.
                MELTAFEN.Models.PortalSettings_Lang responceResult = VALDEDOR.PortalSettingsBL.FetchPortalSetting_LangByLanguageId((objPortalSettings.LanguageId == 0 ? TalviNex.OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId));


                // The posted id replaces the fetched row's id and must fit in a short (-32768 to
                // 32767). A larger value throws OverflowException, which is caught and sends the
                // user to the error redirect.
                responceResult.PortalSettingsLangId = Convert.ToInt16(objPortalSettings.PortalSettingsLangId);
                responceResult.Address1 = objPortalSettings.Address1;
                responceResult.Address2 = objPortalSettings.Address2;
                responceResult.CompanyName = objPortalSettings.CompanyName;
                responceResult.Copyright = objPortalSettings.Copyright;
                // The stored LanguageId uses the same fallback as the fetch, so a posted 0 saves
                // as the English id.
                responceResult.LanguageId = (objPortalSettings.LanguageId == 0 ? TalviNex.OBVATOStaticData.ST_Language_English_Id : objPortalSettings.LanguageId);



                // Only non-null previous paths are collected, so the deletions after the language
                // save only try names that were actually stored.
                List<string> oldLogos = new List<string>();
                if (companylogo != null)
                {
                    if (IsFileTypeValid(companylogo))
                    {
                        if (responceResult.LogoPath != null)
                        {
                            oldLogos.Add(responceResult.LogoPath);
                        }
                        // UploadImage gets the posted LanguageId itself, not the English fallback,
                        // so a posted 0 is passed through as 0.
                        responceResult.LogoPath = VALDEDOR.PortalSettingsBL.UploadImage(companylogo, objPortalSettings.LanguageId);
                    }
                    else
                    {
                        string ErrorMessage = "Invalid File Format for Company Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = ErrorMessage;
                        return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
                    }
                }

                if (B2BLogo != null)
                {
                    if (IsFileTypeValid(B2BLogo))
                    {
                        if (responceResult.B2B_LogoPath != null)
                        {
                            oldLogos.Add(responceResult.B2B_LogoPath);
                        }
                        responceResult.B2B_LogoPath = VALDEDOR.PortalSettingsBL.UploadImage(B2BLogo, objPortalSettings.LanguageId);
                    }
                    else
                    {
                        string ErrorMessage = "Invalid File Format for B2B Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = ErrorMessage;
                        return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
                    }
                }

                if (B2BHLogo != null)
                {
                    if (IsFileTypeValid(B2BHLogo))
                    {
                        if (responceResult.B2B_HeaderLogo != null)
                        {
                            oldLogos.Add(responceResult.B2B_HeaderLogo);
                        }
                        responceResult.B2B_HeaderLogo = VALDEDOR.PortalSettingsBL.UploadImage(B2BHLogo, objPortalSettings.LanguageId);
                    }
                    else
                    {
                        string ErrorMessage = "Invalid File Format for B2B Header Logo!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = ErrorMessage;
                        return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
                    }
                }

                // The company row, its organization structure and the language row are saved only
                // after all logos pass, so the form's new texts and logo paths are written together.
                VALDEDOR.PortalSettingsBL.Edit(existingDetails);
                // The old admin image is removed from the Large, Medium and Small folders under
                // wwwroot\Uploads\CompanyLogo right after the company row is saved. File.Exists
                // skips any size that is not there.
                if (oldAdminLogo != null)
                {
                    var oldFilePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Large".Replace("~", "").Replace("/", "\\");
                    var filePath = oldFilePath + "\\" + oldAdminLogo;
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                    var oldFilePathMedium = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Medium".Replace("~", "").Replace("/", "\\");
                    var filePathMedium = oldFilePathMedium + "\\" + oldAdminLogo;
                    if (System.IO.File.Exists(filePathMedium))
                    {
                        System.IO.File.Delete(filePathMedium);
                    }
                    var oldFilePathSmall = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Small".Replace("~", "").Replace("/", "\\");
                    var filePathSmall = oldFilePathSmall + "\\" + oldAdminLogo;
                    if (System.IO.File.Exists(filePathSmall))
                    {
                        System.IO.File.Delete(filePathSmall);
                    }
                }
                // This runs between the two saves. If it throws, the language row and its old logo
                // files stay as they were, while the company row and the admin logo swap are
                // already done.
                OrganizationStructure(objPortalSettings);
                VALDEDOR.PortalSettingsBL.EditPortalSettings_Lang(responceResult);
                // Each replaced language-row logo is removed from all three size folders, the same
                // way as the admin logo above.
                foreach (string oldLogo in oldLogos)
                {
                    var oldFilePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Large".Replace("~", "").Replace("/", "\\");
                    var filePath = oldFilePath + "\\" + oldLogo;
                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                    var oldFilePathMedium = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Medium".Replace("~", "").Replace("/", "\\");
                    var filePathMedium = oldFilePathMedium + "\\" + oldLogo;
                    if (System.IO.File.Exists(filePathMedium))
                    {
                        System.IO.File.Delete(filePathMedium);
                    }
                    var oldFilePathSmall = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Small".Replace("~", "").Replace("/", "\\");
                    var filePathSmall = oldFilePathSmall + "\\" + oldLogo;
                    if (System.IO.File.Exists(filePathSmall))
                    {
                        System.IO.File.Delete(filePathSmall);
                    }
                }

                // The process-wide cache is reloaded only on this success path. After an exception
                // part-way through, it keeps its earlier values even if some saves went through.
                TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS = VALDEDOR.PortalSettingsBL.FetchAll();

                TempData["successmsg"] = "Settings have been Saved Successfully.";
                // The redirect uses the posted LanguageId, which can be 0, not the English
                // fallback used for the language row.
                return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
            }
            catch (Exception ex)
            {
                // The exception's message is what the details page shows as the error.
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("PortalSettingsDetails", new { id = objPortalSettings.LanguageId, DeleteLogo = "1" });
            }
        }
    }
}
