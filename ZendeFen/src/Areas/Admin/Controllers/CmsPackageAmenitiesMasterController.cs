/*
 * Admin-area MVC controller that maintains package amenity records, each with a small and a large
 * icon image kept under wwwroot. The grid reads rows through GetPagesData;
 * ManagePackageAmenitiesMasters fills the edit form, and the post action validates and uploads new
 * icons, saves the record, and only afterwards removes the replaced files from disk. Deleting an
 * amenity is refused while any package still uses it; otherwise the record is removed and both of
 * its icon files are deleted. Data access and uploads go through PackageAmenitiesMasterBAL, and
 * messages reach the next page through TempData.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CmsPackageAmenitiesMasterController : Controller
    {
        public ActionResult Index()
        {
            return View("Index");
        }
        public JsonResult GetPagesData(GridSettings grid)
        {
            return new PackageAmenitiesMasterBAL().FetchGridData(grid);
        }
        /// <summary>
        /// PAMId 0 returns the full view with an empty model; an existing id returns a partial view
        /// filled from the stored record, and its id is also put in ViewBag.
        /// </summary>
        public ActionResult ManagePackageAmenitiesMasters(int PAMId)
        {
           
            ViewBag.Language = new PackageAmenitiesMasterBAL().FetchLanguage();
            if (PAMId == 0)
            {
                return View("ManagePackageAmenitiesMaster", new Cms_Package_Amenities_Master());
            }
            else
            {
                Cms_Package_Amenities_Master objcms_Package_Amenities_Master = PackageAmenitiesMasterBAL.FetchById(PAMId);
                Cms_Package_Amenities_Master cms_Package_Amenities_Master = new Cms_Package_Amenities_Master();
                ViewBag.PAMId = objcms_Package_Amenities_Master.PAMId;
                cms_Package_Amenities_Master.PAMId = objcms_Package_Amenities_Master.PAMId;
                cms_Package_Amenities_Master.Title = objcms_Package_Amenities_Master.Title;
                cms_Package_Amenities_Master.LanguageId = objcms_Package_Amenities_Master.LanguageId;
                cms_Package_Amenities_Master.SmallIcon = objcms_Package_Amenities_Master.SmallIcon;
                cms_Package_Amenities_Master.LargeIcon = objcms_Package_Amenities_Master.LargeIcon;
                return PartialView("ManagePackageAmenitiesMaster", cms_Package_Amenities_Master);
            }
        }
        /// <summary>
        /// Icons arrive as separate form files; when no new file is posted, the icon names already
        /// held by the bound model are saved unchanged.
        /// </summary>
        [HttpPost]
        public ActionResult ManagePackageAmenitiesMaster(Cms_Package_Amenities_Master objPackageAmenitiesMaster, IFormFile SmallIcon, IFormFile LargeIcon)
        {
           
            try
            {
                Cms_Package_Amenities_Master cms_Package_Amenities_Master = new Cms_Package_Amenities_Master();
                cms_Package_Amenities_Master.LanguageId = objPackageAmenitiesMaster.LanguageId;
                // Taken before the uploads below replace the values on the bound model, so this
                // copy keeps the previous file names and knows which files to delete after an
                // edit.
                cms_Package_Amenities_Master.SmallIcon = objPackageAmenitiesMaster.SmallIcon;
                cms_Package_Amenities_Master.LargeIcon = objPackageAmenitiesMaster.LargeIcon;
                bool deleteOldSmallIcon = false;
                bool deleteOldLargeIcon = false;
                if (SmallIcon != null)
                {
                    if (IsFileTypeValid(SmallIcon))
                    {
                        // Old files are removed only when editing an existing record that already
                        // had an icon; a new record has nothing on disk to replace.
                        deleteOldSmallIcon = objPackageAmenitiesMaster.PAMId != 0 && cms_Package_Amenities_Master.SmallIcon != null;
                        objPackageAmenitiesMaster.SmallIcon = PackageAmenitiesMasterBAL.UploadImage(SmallIcon);
                    }
                    else
                    {
                        // A rejected file only sets this message; the save still goes ahead with
                        // the earlier icon value.
                        string errMsg = "Invalid File Format for Small Icon !Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = errMsg;
                    }
                }
                if (LargeIcon != null)
                {
                    if (IsFileTypeValid(LargeIcon))
                    {
                        deleteOldLargeIcon = objPackageAmenitiesMaster.PAMId != 0 && cms_Package_Amenities_Master.LargeIcon != null;
                        objPackageAmenitiesMaster.LargeIcon = PackageAmenitiesMasterBAL.UploadHeaderImage(LargeIcon);
                    }
                    else
                    {
                        string errMsg = "Invalid File Format for Large Iscon!Please Select file with extension .jpeg,.jpg,.png";
                        TempData["errormsg"] = errMsg;
                    }
                }
                if (objPackageAmenitiesMaster.PAMId == 0)
                {
                    new PackageAmenitiesMasterBAL().Add(objPackageAmenitiesMaster);
                    TempData["successmsg"] = "Package Amenities Master is added successfully.";
                }
                else
                {
                    new PackageAmenitiesMasterBAL().Edit(objPackageAmenitiesMaster);
                    if (deleteOldSmallIcon)
                    {
                        // Builds the physical folder as content root plus "wwwroot" plus the
                        // upload path with '/' turned into '\', so
                        // "/Uploads/CMS_Image/PackageAmenitiesMaster/Small/" becomes
                        // "\Uploads\CMS_Image\PackageAmenitiesMaster\Small\".
                        string deleteimgfilepack = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/PackageAmenitiesMaster/Small/").Replace("~", "").Replace("/", @"\");
                        // Only the file name of the stored value is kept, so a stored value that
                        // includes a path still resolves into this folder.
                        string delimgfilepack = deleteimgfilepack + System.IO.Path.GetFileName(cms_Package_Amenities_Master.SmallIcon);
                        // The file is deleted only after Edit has succeeded, so a failed save
                        // never leaves the record pointing at a missing image.
                        if (System.IO.File.Exists(delimgfilepack))
                        {
                            System.IO.File.Delete(delimgfilepack);
                        }
                    }
                    if (deleteOldLargeIcon)
                    {
                        string deleteimgfileheader = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/PackageAmenitiesMaster/Large/").Replace("~", "").Replace("/", @"\");
                        string delimgfileheader = deleteimgfileheader + System.IO.Path.GetFileName(cms_Package_Amenities_Master.LargeIcon);
                        if (System.IO.File.Exists(delimgfileheader))
                        {
                            System.IO.File.Delete(delimgfileheader);
                        }
                    }
                    TempData["successmsg"] = "Package Amenities Master is updated successfully.";
                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                ViewBag.Language = new PackageAmenitiesMasterBAL().FetchLanguage();
                return View(objPackageAmenitiesMaster);
            }
            return RedirectToAction("Index");
        }
        #region ProfilePic
        /// <summary>
        /// Checks only the content type the client sent, accepting image/png, image/jpeg and
        /// image/jpg; for example "image/gif", an empty type or a null file all give false.
        /// </summary>
        public static bool IsFileTypeValid(IFormFile httpPostedFile)
        {
            bool Isvalid = false;
            if (httpPostedFile != null)
            {
                string filetype = httpPostedFile.ContentType;
                if (!string.IsNullOrEmpty(filetype))
                {
                    if (filetype == "image/png" || filetype == "image/jpeg" || filetype == "image/jpg")
                    {
                        Isvalid = true;
                    }
                }
            }
            return Isvalid;
        }

        #endregion
        public string DeletePages(int PAMId)
        {
           
            try
            {
                // Any package still linked to this amenity blocks the delete, and the client
                // receives "false" instead of "true" or an error message.
                int CountPackage = new PackageBAL().CountPackageByAmenities(PAMId);
                if (CountPackage > 0)
                {
                   return "false";
                }
                else
                {
                    // The record is read before it is deleted, because its icon names are needed
                    // afterwards to find the files to remove.
                    Cms_Package_Amenities_Master objcms_Package_Amenities_Master = PackageAmenitiesMasterBAL.FetchById(PAMId);
                    new PackageAmenitiesMasterBAL().Delete(PAMId);
                    string imgpathsmall = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/PackageAmenitiesMaster/Small/").Replace("~", "").Replace("/", @"\");
                    // Here the stored icon value is appended as it is, without taking only the
                    // file name as the edit path does.
                    string delimgpathsmall = imgpathsmall + objcms_Package_Amenities_Master.SmallIcon;
                    if (System.IO.File.Exists(delimgpathsmall))
                    {
                        System.IO.File.Delete(delimgpathsmall);
                    }
                    string imgpathlarge = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/PackageAmenitiesMaster/Large/").Replace("~", "").Replace("/", @"\");
                    string delimgpathlarge = imgpathlarge + objcms_Package_Amenities_Master.LargeIcon;
                    if (System.IO.File.Exists(delimgpathlarge))
                    {
                        System.IO.File.Delete(delimgpathlarge);
                    }
                    return "true";
                }
            }
            catch (Exception ex)
            {
                   // Errors are returned as their message text, so the client tells them apart
                   // from the "true" and "false" replies.
                   return ex.Message;
            }
        }
    }
}
