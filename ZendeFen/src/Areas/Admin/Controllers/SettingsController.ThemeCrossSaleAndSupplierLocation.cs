/*
 * Admin settings actions for site customization files, themes, cross-sale ads and supplier
 * location refreshes. File actions turn app-relative "~/" paths into disk paths under the content
 * root's wwwroot folder by dropping "~" and turning "/" into "\\". Reads are then checked with
 * IsUnderWebRoot, and uploads with IsAllowedImageExtension. Theme and cross-sale screens share one
 * pattern: a list view, grid data, an add/edit partial keyed on id 0, a post, a delete and an
 * activation toggle, each backed by ThemeBL or CrossSaleBL, with theme changes also sent to
 * DestinationBL. The actions that read files or change data catch exceptions and answer with a
 * status string, a JSON message or null instead of throwing.
 */
using Ionic.Zip;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.ThemeModel;
using ZentaVik;
using ObbeMex;
using Shared = ObbeMex.Shared;
using ObbeMex.Air.Fz;
using ObbeMex.Air.TravelFusion;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : Classes.AdminBaseController
    {
        /// <summary>
        /// Zips every file directly inside wwwroot\Content\Site\imagescustomize into one archive,
        /// writes it to disk, then sends its bytes back as a download; fileName does not take part
        /// in building either path.
        /// </summary>
        public FileResult DownloadImageCustomizeZip(string fileName)
        {
            #region Try
            try
            {
                #region Variable Declaration

                string isS3Active = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive");
                string ImagesCustomizeSourceFolderName = "~/Content/Site/imagescustomize";
                // Maps the "~/" source path onto disk, so "~/Content/Site/imagescustomize" becomes
                // ContentRootPath + "wwwroot\Content\Site\imagescustomize".
                ImagesCustomizeSourceFolderName = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ImagesCustomizeSourceFolderName.Replace("~", "").Replace("/", "\\");
                string ImagesCustomizeZipPath = "~/Content/Site";
                string allFolders = "imagescustomize";

                string[] dirs = Directory.GetDirectories(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ImagesCustomizeZipPath.Replace("~", "").Replace("/", "\\"));

                // The count compares only the last path segment with ordinal equality, so it is 1
                // when the imagescustomize folder exists and 0 when it does not.
                int lastDir = dirs.Count(folder => folder.Split('\\').Last() == allFolders);
                // With the folder present (count 1) the name is "imagescustomize.zip"; with count
                // 0 it becomes "imagescustomize (1).zip".
                string zipFileName = lastDir == 1 ? "imagescustomize.zip" : allFolders + " (" + (lastDir + 1) + ").zip";

                // The zip name is appended straight onto ImagesCustomizeZipPath with nothing
                // placed between them, before the result is mapped under wwwroot.
                string FinalInvoiceDocPath = ImagesCustomizeZipPath + zipFileName;

                FinalInvoiceDocPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + FinalInvoiceDocPath.Replace("~", "").Replace("/", "\\");

                // Only top-level files are listed, so subfolders of imagescustomize are not put
                // into the archive; a missing source folder throws here and ends in the catch.
                string[] allfiles = Directory.GetFiles(ImagesCustomizeSourceFolderName);

                using (ZipFile zip = new ZipFile())
                {
                    // The empty directory name stores every entry at the root of the archive
                    // rather than under its disk folder path.
                    zip.AddFiles(allfiles, "");
                    // Saving writes the archive to disk first, and the download below reads it
                    // back from that file.
                    zip.Save(FinalInvoiceDocPath);
                }

                byte[] Imagesfileread = System.IO.File.ReadAllBytes(FinalInvoiceDocPath);
                string ImagesCustomizezipFile = @zipFileName;

                return File(Imagesfileread, "application/octet-stream", ImagesCustomizezipFile);

                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // Any failure while listing, zipping or reading makes the action return null in
                // place of a file.
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Sends the file at the given "~/" path under the fixed download name
        /// Customize_Sample.css, or null when the path leaves wwwroot or the file is missing.
        /// </summary>
        public FileResult DownloadDefaultCssFile(string fileName)
        {
            #region Try
            try
            {
                #region Variable Declaration

                string isS3Active = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive");
                string FinalDefaultCssPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + fileName.Replace("~", "").Replace("/", "\\");

                string PDFName = "Customize_Sample.css";

                // IsUnderWebRoot runs before the existence check, so a path that climbs out with
                // ".." is refused without ever touching the disk.
                if (IsUnderWebRoot(FinalDefaultCssPath) && System.IO.File.Exists(FinalDefaultCssPath))
                {
                    byte[] Imagesfileread = System.IO.File.ReadAllBytes(FinalDefaultCssPath);

                    return File(Imagesfileread, "application/octet-stream", PDFName);

                }
                return null;

                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return null;
            }
            #endregion

        }

        /// <summary>
        /// Works like DownloadDefaultCssFile but names the download Current_Customize.css.
        /// </summary>
        public FileResult DownloadCurrentCssFile(string fileName)
        {
            #region Try
            try
            {
                #region Variable Declaration

                string isS3Active = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive");
                string FinalCurrentCssPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + fileName.Replace("~", "").Replace("/", "\\");

                string PDFName = "Current_Customize.css";

                if (IsUnderWebRoot(FinalCurrentCssPath) && System.IO.File.Exists(FinalCurrentCssPath))
                {
                    byte[] Imagesfileread = System.IO.File.ReadAllBytes(FinalCurrentCssPath);
                    return File(Imagesfileread, "application/octet-stream", PDFName);
                }
                return null;

                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return null;
            }
            #endregion

        }

        /// <summary>
        /// Same mapping and checks as the CSS downloads; whatever the source file type, the
        /// download is always named bg.jpg.
        /// </summary>
        public FileResult DownloadWallPaperFile(string fileName)
        {
            #region Try
            try
            {
                #region Variable Declaration

                string isS3Active = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive");
                fileName = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + fileName.Replace("~", "").Replace("/", "\\");

                if (IsUnderWebRoot(fileName) && System.IO.File.Exists(fileName))
                {
                    byte[] Imagesfileread = System.IO.File.ReadAllBytes(fileName);

                    return File(Imagesfileread, "application/octet-stream", "bg.jpg");

                }
                return null;



                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return null;
            }
            #endregion
        }

        #region Copy Directories

        /// <summary>
        /// Copies every file in sourceDirName into destDirName, overwriting existing ones, and with
        /// copySubDirs recurses into each subfolder under the same name. A missing source throws
        /// DirectoryNotFoundException, and a missing destination is created.
        /// </summary>
        static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {

            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // Subdirectories are listed before any copying, so only folders that already existed
            // in the source take part in the recursion.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Maps both "~/" paths under wwwroot and copies only when both stay inside it and the
        /// source exists; otherwise it does nothing and reports nothing.
        /// </summary>
        static void FileCopy(string sourceFileName, string destFileName)
        {
            string FinalDefaultCssPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + sourceFileName.Replace("~", "").Replace("/", "\\");
            string FinalCurrentCssPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + destFileName.Replace("~", "").Replace("/", "\\");

            if (IsUnderWebRoot(FinalDefaultCssPath) && IsUnderWebRoot(FinalCurrentCssPath) && System.IO.File.Exists(FinalDefaultCssPath))
            {
                // File.Copy without the overwrite flag throws IOException when the destination
                // already exists, and that exception reaches the caller.
                System.IO.File.Copy(FinalDefaultCssPath, FinalCurrentCssPath);
            }



        }

        /// <summary>
        /// Decides whether a path resolves inside wwwroot. Path.GetFullPath collapses "." and ".."
        /// segments first, so "wwwroot\Content\..\..\secret.txt" resolves outside and returns
        /// false.
        /// </summary>
        private static bool IsUnderWebRoot(string path)
        {
            string root = Path.GetFullPath(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot");
            // The trailing separator keeps a sibling such as "wwwroot2\file" from passing the
            // prefix test; the comparison ignores case.
            root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Takes the extension with its leading dot; comparison is case-insensitive, so ".JPG"
        /// passes, and a null or empty extension is refused.
        /// </summary>
        private static bool IsAllowedImageExtension(string extension)
        {
            string[] allowed = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
            return !string.IsNullOrEmpty(extension) && allowed.Contains(extension.ToLowerInvariant());
        }

        #endregion

        /// <summary>
        /// Lets the page check that a download target exists before requesting it, answering JSON
        /// "Success" or "File does not found.".
        /// </summary>
        public JsonResult CheckFile(string fileName)
        {
            #region Try
            try
            {
                #region Variable Declaration

                string isS3Active = string.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive");
                fileName = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + fileName.Replace("~", "").Replace("/", "\\");

                // Any path containing imagescustomize.zip is reported as present without a disk
                // check, because DownloadImageCustomizeZip builds that archive when it is
                // requested.
                if (fileName.Contains("imagescustomize.zip"))
                {
                    return Json("Success");
                }

                if (IsUnderWebRoot(fileName) && System.IO.File.Exists(fileName))
                {

                    return Json("Success");

                }
                else
                {
                    return Json("File does not found.");
                }

                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // Failures are returned as a JSON error message produced through ErrorHandling
                // instead of an HTTP error.
                return Json(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.DatabaseException, MethodBase.GetCurrentMethod(), ex, ""), true));
            }
            #endregion
        }

        #region Theme

        #region Fetch

        public ActionResult Theme()
        {
            return View("Theme/ManageThemes");
        }

        public JsonResult GetThemeData(GridSettings grid)
        {
            return ThemeBL.FetchGridData(grid);
        }

        #endregion

        #region AddUpdate

        /// <summary>
        /// A ThemeId of 0 opens an empty form for adding. Any other id loads the stored theme and
        /// copies it into a ThemeViewModel, where a null IsActive becomes false.
        /// </summary>
        public ActionResult ManageThemes(int ThemeId)
        {
            if (ThemeId == 0)
            {
                return PartialView("Theme/_AddUpdateTheme", new ThemeViewModel());
            }
            else
            {
                var Theme = ThemeBL.FetchById(ThemeId);
                ThemeViewModel objTheme = new ThemeViewModel();
                objTheme.ThemeId = Theme.ThemeId;
                objTheme.ThemeName = Theme.ThemeName;
                objTheme.ThemeUrl = Theme.ThemeUrl;
                objTheme.IsActive = Theme.IsActive.GetValueOrDefault();
                return PartialView("Theme/_AddUpdateTheme", objTheme);
            }
        }

        /// <summary>
        /// Saves a theme posted from the add/edit form. An uploaded image is optional; without one,
        /// ThemeUrl keeps whatever value the form posted.
        /// </summary>
        [HttpPost]
        public ActionResult ManageThemes(ThemeViewModel objTheme, IFormFile Themeimg)
        {
            try
            {
                if (Themeimg != null)
                {
                    var getImage = Themeimg;
                    // A new GUID-based name keeps uploads from overwriting one another whatever
                    // the client called the file.
                    string guid = "Theme_" + Guid.NewGuid().ToString();

                    // The extension is checked before anything is written, and a bad type returns
                    // a JSON error string instead of throwing.
                    if (!IsAllowedImageExtension(Path.GetExtension(getImage.FileName)))
                    {
                        return Json("error" + " : " + "Invalid file type.");
                    }

                    string path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/Site/Theme".Replace("~", "").Replace("/", "\\");

                    string uploadeFilePath = path1 + "\\" + guid + Path.GetExtension(getImage.FileName);

                    using (System.IO.FileStream fs = System.IO.File.Create(uploadeFilePath))
                    {
                        Themeimg.CopyTo(fs);
                        fs.Flush();
                    }

                    // The stored URL uses the app-relative "~/Content/Site/Theme/" form, while the
                    // file itself was written to the mapped disk folder.
                    objTheme.ThemeUrl = "~/Content/Site/Theme/" + guid + Path.GetExtension(getImage.FileName);
                }

                var Theme = new Theme();
                Theme.ThemeId = objTheme.ThemeId;
                Theme.ThemeName = objTheme.ThemeName;
                Theme.ThemeUrl = objTheme.ThemeUrl;
                Theme.IsActive = objTheme.IsActive;
                // Destinations are updated with the theme's active flag before the theme is saved;
                // for a new theme this call receives ThemeId 0.
                DestinationBL.DeactivateDestination(objTheme.ThemeId, objTheme.IsActive);
                // An id of 0 means add and any other id means edit; both branches return JSON
                // "success".
                if (objTheme.ThemeId != 0)
                {
                    ThemeBL.EditTheme(Theme);

                    return Json("success");
                }
                else
                {
                    ThemeBL.Add(Theme);
                    return Json("success");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed image write, comes back as "error : " followed
                // by the exception message.
                return Json("error" + " : " + ex.Message);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns the string "true" on success, and otherwise a refusal text or an exception
        /// message, which the caller must tell apart from "true".
        /// </summary>
        public string DeleteTheme(int ThemeId)
        {
            try
            {
                List<AddDestination> objAddDestination = DestinationBL.FetchByThemeId(ThemeId);
                // A theme still used by any destination is not deleted.
                if (objAddDestination.Count > 0)
                {
                    return "Theme refrence exist in add destination, So can't delete.";
                }
                else
                {
                    ThemeBL.Delete(ThemeId);
                    return "true";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #region Change Activation Of Theme

        public string ChangeThemeActivation(bool Status, int ThemeId)
        {
            try
            {
                // Destination activation follows the new status first; if it throws, the theme's
                // own status is left unchanged.
                DestinationBL.DeactivateDestination(ThemeId, Status);
                // For Activate Promotion
                ThemeBL.ChangeThemeActivationStatus(Status, ThemeId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }


        #endregion

        #endregion

        #region CrossSale

        #region Fetch

        public ActionResult CrossSale()
        {
            return View("CrossSale/ManageCrossSale");
        }

        public JsonResult GetCrossSaleData(GridSettings grid)
        {
            return CrossSaleBL.FetchGridData(grid);
        }

        #endregion

        #region AddUpdate

        /// <summary>
        /// A CrossSaleId of 0 opens an empty CrossSale form. Any other id copies the stored fields
        /// into a new CrossSale, turning a null IsActive into false.
        /// </summary>
        public ActionResult ManageCrossSale(int CrossSaleId)
        {
            if (CrossSaleId == 0)
            {
                return PartialView("CrossSale/_AddUpdateCrossSale", new CrossSale());
            }
            else
            {
                var CrossSale = CrossSaleBL.FetchById(CrossSaleId);
                CrossSale objCrossSale = new CrossSale();
                objCrossSale.CrossSaleId = CrossSale.CrossSaleId;
                objCrossSale.ConfirmationPage = CrossSale.ConfirmationPage;
                objCrossSale.CrossSaleType = CrossSale.CrossSaleType;
                objCrossSale.Destination = CrossSale.Destination;
                objCrossSale.Location = CrossSale.Location;
                objCrossSale.AdsAfter = CrossSale.AdsAfter;
                objCrossSale.AdsType = CrossSale.AdsType;
                objCrossSale.AdsContent = CrossSale.AdsContent;
                objCrossSale.Supplier = CrossSale.Supplier;
                objCrossSale.LinkUrl = CrossSale.LinkUrl;
                objCrossSale.IsActive = CrossSale.IsActive.GetValueOrDefault();


                return PartialView("CrossSale/_AddUpdateCrossSale", objCrossSale);
            }
        }

        public ActionResult GetSampleAddOption(string AddSampleType)
        {
            // The chosen sample content reaches the _AddSampleContent partial through
            // ViewBag.Selected.
            ViewBag.Selected = CrossSaleBL.FetchSampleAddType(AddSampleType);
            return PartialView("CrossSale/_AddSampleContent");
        }

        [HttpPost]
        public ActionResult ManageCrossSale(CrossSale objCrossSale)
        {
            try
            {
                // Trailing commas left by the destination picker are removed, so "DXB,AUH," is
                // stored as "DXB,AUH"; a null Destination throws and is answered as an error.
                objCrossSale.Destination = objCrossSale.Destination.TrimEnd(',');
                #region Check valid Url

                var url = "";

                if (!string.IsNullOrEmpty(objCrossSale.LinkUrl))
                    url = objCrossSale.LinkUrl;
                else
                    url = "";

                Regex rx = new Regex(@"^(http|https|www)://.*$");


                if (url != "" && !rx.IsMatch(url))
                    objCrossSale.LinkUrl = "http://" + objCrossSale.LinkUrl;
                #endregion
                // Id 0 adds a new cross-sale and any other id edits the existing one.
                if (objCrossSale.CrossSaleId != 0)
                {
                    CrossSaleBL.EditCrossSale(objCrossSale);

                    return Json("success");
                }
                else
                {
                    CrossSaleBL.Add(objCrossSale);

                    return Json("success");
                }
            }
            catch (Exception ex)
            {
                return Json("error" + " : " + ex.Message);
            }
        }

        [HttpPost]
        public ActionResult CKEditorUpload(IFormFile upload, string CKEditorFuncNum, string CKEditor, string langCode)
        {
            #region Variable Declaration

            string FilePathUrl = "~/uploads/ckfinder/";
            string FileNameUrl = "";
            string FileNameUrlWebp = "";

            #endregion Variable Declaration

            try
            {
                // A missing upload or a disallowed extension throws here; the outer catch swallows
                // it, so the response is only the folder URL with no file name.
                FileInfo fiImg = new FileInfo(upload.FileName);
                if (!IsAllowedImageExtension(fiImg.Extension))
                {
                    throw new InvalidOperationException("Invalid image file type.");
                }
                // The name keeps the original extension but swaps the base name for
                // DateTime.Now.Ticks, so "photo.png" becomes something like
                // "638412345678901234.png".
                FileNameUrl = DateTime.Now.Ticks.ToString() + fiImg.Extension;

                string PathUrl = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + FilePathUrl.Replace("~", "").Replace("/", "\\");
                string finalUploadPath = PathUrl + FileNameUrl;

                using (System.IO.FileStream fs = System.IO.File.Create(finalUploadPath))
                {
                    upload.CopyTo(fs);
                    fs.Flush();
                }

                #region Convert To Webp Image
                //Below function creates the WebP ver. of image (old image will be as it is)
                try
                {
                    // WebP conversion runs as a separate step whose failures are ignored, so a
                    // failed conversion still leaves the saved original and returns its URL.
                    FileNameUrlWebp = ImageFunctions.ConvertToWebpImage(PathUrl, FileNameUrl, /*ConvertImageToWebp*/true);
                }
                catch (Exception)
                {
                }
                #endregion
            }
            catch (Exception)
            {
            }

            // Url.Content turns the "~/" path into an application-rooted URL, which the editor
            // then uses as the image source.
            string url = this.Url.Content(FilePathUrl + FileNameUrl);

            return this.Content(url);
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns "true" when the delete call finishes, or the exception message when it throws.
        /// </summary>
        public string DeleteCrossSale(int CrossSaleId)
        {
            try
            {
                CrossSaleBL.Delete(CrossSaleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #region Change Activation Of CrossSale

        /// <summary>
        /// Passes the status straight to CrossSaleBL and returns "true" or the exception message.
        /// </summary>
        public string ChangeCrossSaleActivation(bool Status, int CrossSaleId)
        {
            try
            {
                CrossSaleBL.ChangeCrossSaleActivationStatus(Status, CrossSaleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #endregion

        #region Supplier API Markup

        /// <summary>
        /// Refreshes TravelFusion location data; it returns lowercase "success", while the FlyDubai
        /// and Al Jazeera refreshes return "Success", and each returns "fail" on any exception.
        /// </summary>
        public string UpdateTravelFusionLocation()
        {
            #region Try
            try
            {
                TravelFusionUtility.SetLocationDetail();
                return "success";
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return "fail";
            }
            #endregion
        }

        public string UpdateFlyDubaiLocation()
        {
            #region Try
            try
            {
                // Route data is fetched through the Fz RouteAPI, and any exception from the call
                // becomes "fail".
                ObbeMex.Air.Fz.RouteAPI.FlightRoutes();
                return "Success";
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return "fail";
            }
            #endregion
        }

        public string UpdateAlJazeeraLocation()
        {
            #region Try
            try
            {
                // Station data is fetched through the Aljazeera available-stations call, and any
                // exception from it becomes "fail".
                ObbeMex.Air.Aljazeera.AJazeera_AvailableStations.AvailableStation();
                return "Success";
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                return "fail";
            }
            #endregion
        }

        //sUPPLIER Wise Location Begins

        public ActionResult SupplierWiseLocation()
        {
            // Shows the supplier location grid page, which loads its rows from
            // GetSupplierLocationData.
            return View("SupplierWiseLocation/ManageSupplierLocation");
        }

        public JsonResult GetSupplierLocationData(GridSettings grid)
        {
            // Grid paging and filtering arrive in GridSettings and are passed on unchanged to
            // SupplierLocationBL.
            return SupplierLocationBL.FetchGridData(grid);
        }

        //sUPPLIER Wise Location Ends

        //DateWise SUPPLIER Wise Location Begins

        public ActionResult DateWiseSupplierWiseLocation()
        {
            // Shows the date-wise supplier location page, which loads its rows from
            // GetDateWiseSupplierLocationData.
            return View("DateWiseLocation/ManageDateWiseSupplierLocation");
        }

        public JsonResult GetDateWiseSupplierLocationData(GridSettings grid)
        {
            // Uses the date-wise grid query of SupplierLocationBL rather than FetchGridData.
            return SupplierLocationBL.FetchGridDataWiseSupplierLocation(grid);
        }
        //DateWise SUPPLIER Wise Location Ends

        #endregion
    }
}
