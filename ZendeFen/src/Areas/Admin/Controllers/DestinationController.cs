/*
 * Admin-area MVC controller that manages travel destinations and their image galleries: grid data,
 * create and edit forms, visibility and featured toggles, and deletion. Every uploaded image is
 * written to one folder under wwwroot as an Origin_ copy and a resized Small_ copy that share one
 * tick-based name, and the database row stores only that bare name. Form posts report their
 * outcome through TempData messages and then redirect, while the toggle and delete actions return
 * "true", "false" or an error text for the calling script. Old files are removed only after the
 * database edit succeeds, and IsInsideFolder limits those deletions to files directly inside the
 * upload folder.
 */
using Mapster;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using ZentaVik;
using ObbeMex;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class DestinationController : AdminBaseController
    {
        /// <summary>
        /// Every use strips "~" and turns "/" into "\", so this becomes
        /// "\Uploads\CMS_Image\Destination\" appended after "wwwroot".
        /// </summary>
        private const string DestinationImageUploadPath = "/Uploads/CMS_Image/Destination/";

        public ActionResult Index()
        {
            return View("Index");
        }

        /// <summary>
        /// Passes the bound grid settings straight to DestinationBAL, which builds the JSON result.
        /// </summary>
        public JsonResult FetchDestinationData(GridSettings grid)
        {
            return new DestinationBAL().FetchDestinationData(grid);
        }

        /// <summary>
        /// An id of 0 opens an empty form; any other id loads the stored row and copies it onto the
        /// metadata model with Mapster's Adapt.
        /// </summary>
        public ActionResult ManageDestination(int destinationid = 0)
        {
            var dest = new DestinationMetadata();

            // The language list is set in both branches, so the form always has its choices.
            ViewBag.Language = new DestinationBAL().FetchLanguage();
            if (destinationid == 0)
            {
                // A new destination starts hidden, with four default tab names the editor can
                // change.
                dest.Visible = false;
                dest.Tab1Name = "Overview";
                dest.Tab2Name = "TravelTips";
                dest.Tab3Name = "History";
                dest.Tab4Name = "Visa";
            }
            else
            {
                var destinsation = new DestinationBAL().FetchById(destinationid);
                dest = destinsation.Adapt<DestinationMetadata>();
            }

            return View(dest);
        }

        /// <summary>
        /// Upload handling runs first, then the key is made unique, then the row is added or
        /// edited, and only after a successful edit are the previous image files deleted.
        /// </summary>
        [HttpPost]
        public ActionResult SaveDestination(DestinationMetadata objdestination, Microsoft.AspNetCore.Http.IFormFile destimg)
        {

            try
            {
                var tblDestination = new Cms_Destination();

            
                tblDestination.LanguageId = objdestination.LanguageId;
                // The key is lower-cased and all trailing hyphens are trimmed, e.g. "Beach-Trip--"
                // becomes "beach-trip".
                if (objdestination.KeyName != null)
                {
                    objdestination.KeyName = objdestination.KeyName.ToLower();
                    objdestination.KeyName = objdestination.KeyName.TrimEnd('-');
                }

                // Exact-size thumbnails are used only when the Cms_Destination setting exists and
                // both width and height are positive; otherwise a fixed size applies.
                bool showexactsizeimage = false;
                var DestinationImageSize = Cms_SettingBAL.getImageWidthHieght("Cms_Destination");
                if (DestinationImageSize != null)
                {
                    if (DestinationImageSize.Width > 0 && DestinationImageSize.Hieght > 0)
                    {
                        showexactsizeimage = true;
                    }
                }
                string oldImage = null;
                // With no new file, objdestination.Image keeps whatever value was posted, so the
                // stored image is unchanged.
                if (destimg != null)
                {
                    // The extension check ignores case, so "Photo.JPG" passes; the throw lands in
                    // the catch below, which sets errormsg and saves nothing.
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(destimg.FileName).ToLowerInvariant()))
                    {
                        throw new System.InvalidOperationException("Invalid image file type.");
                    }

                    // Only an existing destination has earlier files to remove; the name is kept
                    // until the database edit has gone through.
                    if (objdestination.DestinationId != 0)
                    {
                        oldImage = objdestination.Image;
                    }
                    // No separator is inserted before "wwwroot", so this forms a valid folder only
                    // when ContentRootPath ends with a separator.
                    var physicalpath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");

                    if (!(System.IO.Directory.Exists(physicalpath)))
                    {
                        System.IO.Directory.CreateDirectory(physicalpath);

                    }
                    // The upload is buffered once so the bytes can be decoded several times, each
                    // time through a fresh MemoryStream.
                    var memoryStream = new MemoryStream();
                    destimg.CopyTo(memoryStream);
                    byte[] bytes = memoryStream.GetBuffer();
                    var info = new System.IO.FileInfo(destimg.FileName);
                    var extension = info.Extension;
                    // The stored name is the current tick count plus the original extension, e.g.
                    // "123456789.png", which yields Origin_123456789.png and Small_123456789.png.
                    var imgname = System.DateTime.Now.Ticks.ToString() + extension;

                    var origin_path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");

                    var phyorigin_path1 = origin_path1 + "Origin_" + imgname;

                    // Decoding and disposing the image at once makes a non-image file throw here,
                    // before anything is written to disk.
                    System.Drawing.Image.FromStream(new MemoryStream(bytes)).Dispose();
                    // The Origin_ file is a byte-for-byte copy of the upload.
                    using (var fileStream = System.IO.File.Create(phyorigin_path1))
                    {
                        destimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }

                    //To UploadPath from here
                    var small_path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                    var phy_small_path1 = small_path1 + "Small_" + imgname;

                    // The Small_ file is first written as a raw copy and then replaced by the
                    // resized image saved below.
                    using (var fileStream = System.IO.File.Create(phy_small_path1))
                    {
                        destimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }
                    System.Drawing.Image tbImage = null;
                    // With exact sizes, the thumbnail is half the configured size, e.g. a 730 by
                    // 380 setting gives 365 by 190, the same as the fallback size.
                    if (showexactsizeimage)
                    {
                        tbImage = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(bytes)), DestinationImageSize.Width / 2, DestinationImageSize.Hieght / 2);
                    }
                    else
                    {
                        tbImage = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(bytes)), 365, 190);
                    }
                    tbImage.Save(phy_small_path1);

                    // The row keeps the bare name; the Origin_ and Small_ prefixes are added only
                    // when building file paths.
                    objdestination.Image = imgname;
                }


                // The current destination is left out of the taken keys, so an edit that keeps its
                // own key does not count as a duplicate.
                var existingkeys = new DestinationBAL().FetchAll().Where(d => d.DestinationId != objdestination.DestinationId).Select(d => d.KeyName).ToList();
                var destinationcount = existingkeys.Count(k => k == objdestination.KeyName);

                // A DestinationId of 0 means a new row; any other value edits the existing one.
                if (objdestination.DestinationId == 0)
                {
                    // On a clash, the key becomes whatever CommonHelper.NextFreeKey returns for
                    // the taken list; both branches make that same call.
                    if (destinationcount != 0)
                    {
                        if (destinationcount == 1)
                        {
                            objdestination.KeyName = ZendeFen.Classes.CommonHelper.NextFreeKey(objdestination.KeyName, existingkeys);
                        }
                        else
                        {
                            objdestination.KeyName = ZendeFen.Classes.CommonHelper.NextFreeKey(objdestination.KeyName, existingkeys);
                        }

                    }
                    // Adapt copies every metadata field, including the adjusted KeyName and the
                    // new Image name, onto the entity.
                    tblDestination = objdestination.Adapt<Cms_Destination>();                    
                    new DestinationBAL().Add(tblDestination);
                    TempData["successmsg"] = "Destination is added successfully .";
                }
                else
                {
                    if (destinationcount != 0)
                    {
                        if (destinationcount == 1)
                            objdestination.KeyName = ZendeFen.Classes.CommonHelper.NextFreeKey(objdestination.KeyName, existingkeys);
                        else
                            objdestination.KeyName = ZendeFen.Classes.CommonHelper.NextFreeKey(objdestination.KeyName, existingkeys);

                    }
                    tblDestination = objdestination.Adapt<Cms_Destination>();
                    
                    new DestinationBAL().Edit(tblDestination);
                    // The old files are removed only after Edit succeeds, so a failed save leaves
                    // the previous image in place.
                    if (oldImage != null)
                    {
                        var origin_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phyorigin_path = origin_path + "Origin_" + oldImage;

                        // A file is deleted only when it sits directly inside the upload folder
                        // and actually exists.
                        if (IsInsideFolder(origin_path, phyorigin_path) && System.IO.File.Exists(phyorigin_path))
                        {
                            System.IO.File.Delete(phyorigin_path);
                        }

                        var small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phy_small_path = small_path + "Small_" + oldImage;
                        if (IsInsideFolder(small_path, phy_small_path) && System.IO.File.Exists(phy_small_path))
                        {
                            System.IO.File.Delete(phy_small_path);
                        }
                    }
                    TempData["successmsg"] = "Destination is updated successfully.";
                }
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
            }

            return RedirectToAction("");
        }


        /// <summary>
        /// Returns "true" after deleting, "false" when packages still use the destination, or the
        /// exception message without setting TempData.
        /// </summary>
        public string DeleteDestination(int destinationid)
        {
            try
            {
                // A destination that any package references is never deleted.
                int countPackageBydestination = new PackageBAL().CountPackageByDestination(destinationid);
                if (countPackageBydestination > 0)
                {
                    TempData["errormsg"] = "Destination is already in use.";
                    return "false";
                }
                // Gallery files and rows are removed before the destination row itself.
                DeleteAllDestinationImage(destinationid);
                new DestinationBAL().Delete(destinationid);
                TempData["successmsg"] = "Destination is deleted successfully.";
                return "true";
            }
            catch (System.Exception ex)
            {

                return ex.Message;
            }

        }
        /// <summary>
        /// Loads the full row, changes only Visible, and saves the whole entity back; a failure
        /// sets errormsg and returns "false".
        /// </summary>
        public string ChangeDestionationActivation(int destinationid, bool status)
        {
            try
            {
                var destination = new DestinationBAL().FetchById(destinationid);
                destination.Visible = status;
                new DestinationBAL().Edit(destination);
                return "true";
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }



        }

        /// <summary>
        /// Works like the activation toggle but sets Featured.
        /// </summary>
        public string ChangeDestionationFeatureStatus(int destinationid, bool status)
        {
            try
            {
                var pkg = new DestinationBAL().FetchById(destinationid);
                pkg.Featured = status;
                new DestinationBAL().Edit(pkg);
                return "true";
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }



        }



        /***************Destination Gallery****************/
        public ActionResult DestinationGallery(int destinationid = 0)
        {
            // The destination id reaches the view only through ViewBag, because View() is called
            // without a model.
            ViewBag.destinationid = destinationid;
            var gallerytbl = new Cms_Gallery();
            if (destinationid == 0)
            {
                gallerytbl.Visible = false;
            }
            else
            {
                gallerytbl = new GalleryBAL().FetchById(destinationid);
            }
            return View();
        }

        /// <summary>
        /// An imageid of 0 builds a new hidden gallery item already tied to this destination's type
        /// and id; otherwise the stored item is loaded and shown in the partial form.
        /// </summary>
        public ActionResult ManageDestinationGallery(int destinationid = 0, int imageid = 0)
        {
            var destination = new DestinationBAL().FetchById(destinationid);
            var gallerytbl = new Cms_Gallery();
            ViewBag.destinationid = destinationid;
            if (imageid == 0)
            {
                gallerytbl.Visible = false;
                gallerytbl.ImageType = En_GalleryType.Destination.ToString();
                gallerytbl.ImageTypeId = destinationid;

            }
            else
            {
                gallerytbl = new GalleryBAL().FetchById(imageid);
            }

            return PartialView("_ManageDestinationGallery", gallerytbl);
        }
        public ActionResult DestinationImageList(int destinationid)
        {
            ViewBag.destinationid = destinationid;
            // Both the destination id and the Destination gallery type string are passed, so only
            // this destination's images are listed.
            var gallerytbl = new GalleryBAL().SelectAll(destinationid, En_GalleryType.Destination.ToString());

            return PartialView("_DestinationImageList", gallerytbl);
        }

        [HttpPost]
        public ActionResult SaveDestinationImage(Cms_Gallery objgallery, Microsoft.AspNetCore.Http.IFormFile destinationimg)
        {
            // The id is read before the try so that both the success redirect and the error
            // redirect can return to the same gallery.
            int destinationid = Convert.ToInt32(Request.Query["destinationid"]);
            try
            {
                //Whether automatic WebP conversion is enabled

                int IsWebPFormatEnable = Convert.ToInt32((string.IsNullOrEmpty(Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : Shared.Value("Cms_IsAutoWebp_Enable")));

                string oldImage = null;
                if (destinationimg != null)
                {
                    // The extension check is the same as for the destination image; a rejected
                    // file ends in the catch with errormsg set.
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(destinationimg.FileName).ToLowerInvariant()))
                    {
                        throw new System.InvalidOperationException("Invalid image file type.");
                    }
                    // Only an existing gallery item has an earlier file to remove after the edit.
                    if (objgallery.ImageId != 0)
                    {
                        oldImage = objgallery.Image;
                    }
                    var physicalpath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");

                    if (!(System.IO.Directory.Exists(physicalpath)))
                    {
                        System.IO.Directory.CreateDirectory(physicalpath);

                    }
                    var memoryStream = new MemoryStream();
                    destinationimg.CopyTo(memoryStream);
                    byte[] bytes = memoryStream.GetBuffer();
                    var info = new System.IO.FileInfo(destinationimg.FileName);
                    var extension = info.Extension;
                    var imgname = System.DateTime.Now.Ticks.ToString() + extension;

                    //To UploadPath from here
                    var origin_path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                    var phyorigin_path1 = origin_path1 + "Origin_" + imgname;
                    // Decoding first makes a non-image upload throw before any file is created.
                    System.Drawing.Image.FromStream(new MemoryStream(bytes)).Dispose();
                    using (var fileStream = System.IO.File.Create(phyorigin_path1))
                    {
                        destinationimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }


                    // The setting above counts as enabled only when it reads 1, and an empty
                    // setting counts as 0. ConvertToWebpImage is then called on the saved file,
                    // but its returned path is not kept, so the row still stores the original
                    // name.
                    if (IsWebPFormatEnable == 1)
                    {
                        string originpath = ImageFunctions.ConvertToWebpImage(origin_path1, "Origin_" + imgname);
                    }


                    // Gallery thumbnails are always 100 by 100, whatever the destination size
                    // settings say.
                    var tbImage = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(bytes)), 100, 100);

                    var small_path1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                    var phy_small_path1 = small_path1 + "Small_" + imgname;
                    using (var fileStream = System.IO.File.Create(phy_small_path1))
                    {
                        destinationimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }
                    // Saving the resized image replaces the raw copy written just above.
                    tbImage.Save(phy_small_path1);
                    if (IsWebPFormatEnable == 1)
                    {
                        string smallpath = ImageFunctions.ConvertToWebpImage(small_path1, "Small_" + imgname);
                    }
                    // The type and destination id are set from the query string, overriding any
                    // posted values.
                    objgallery.Image = imgname;
                    objgallery.ImageType = En_GalleryType.Destination.ToString();
                    objgallery.ImageTypeId = destinationid;
                }

                // An ImageId of 0 adds a new gallery row; otherwise the row is edited and the old
                // files are removed.
                if (objgallery.ImageId == 0)
                {
                    new GalleryBAL().Add(objgallery);
                    TempData["successmsg"] = "Image is added successfully .";
                }
                else
                {
                    new GalleryBAL().Edit(objgallery);
                    if (oldImage != null)
                    {
                        //To DELETE the Origin Image from here
                        var origin_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phyorigin_path = origin_path + "Origin_" + oldImage;
                        // There is no Exists check here; File.Delete does not throw when the file
                        // is missing, and IsInsideFolder still limits the delete to the upload
                        // folder.
                        if (IsInsideFolder(origin_path, phyorigin_path))
                        {
                            System.IO.File.Delete(phyorigin_path);
                        }

                        //to DELETE the Small Image from here
                        var small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phy_small_path = small_path + "Small_" + oldImage;
                        if (IsInsideFolder(small_path, phy_small_path))
                        {
                            System.IO.File.Delete(phy_small_path);
                        }
                    }
                    TempData["successmsg"] = "Image is updated successfully.";
                }
                return RedirectToAction("DestinationGallery", new { destinationid = destinationid });
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return RedirectToAction("DestinationGallery", new { destinationid = destinationid });
            }
        }

        /// <summary>
        /// The gallery row is deleted before the files, so if a file deletion throws, the row is
        /// already gone and "false" is returned.
        /// </summary>
        public string DeleteDestinationImage(int imageid)
        {
            try
            {
                var gallerytbl = new GalleryBAL().FetchById(imageid);
                var imgname = gallerytbl.Image;
                new GalleryBAL().Delete(imageid);
                var origin_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                var phyorigin_path = origin_path + "Origin_" + imgname;
                if (System.IO.File.Exists(phyorigin_path))
                {
                    System.IO.File.Delete(phyorigin_path);
                }
                var small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                var phy_small_path = small_path + "Small_" + imgname;
                if (System.IO.File.Exists(phy_small_path))
                {
                    System.IO.File.Delete(phy_small_path);
                }
                TempData["successmsg"] = "Destination Image is deleted successfully.";
                return "true";
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// Removes every Origin_ and Small_ file for the destination's gallery, then deletes all
        /// matching gallery rows in one call; it returns "true", or "false" with errormsg set.
        /// </summary>
        public string DeleteAllDestinationImage(int destinationid)
        {
            try
            {
                var imagelist = new GalleryBAL().SelectAll(destinationid, En_GalleryType.Destination.ToString());
                // An empty list skips the file loop, but the bulk row delete still runs.
                if (imagelist.Count > 0)
                {
                    foreach (var img in imagelist)
                    {
                        var imgname = img.Image;
                        var origin_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phyorigin_path = origin_path + "Origin_" + imgname;
                        if (System.IO.File.Exists(phyorigin_path))
                        {
                            System.IO.File.Delete(phyorigin_path);
                        }
                        var small_path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + DestinationImageUploadPath.Replace("~", "").Replace("/", "\\");
                        var phy_small_path = small_path + "Small_" + imgname;
                        if (System.IO.File.Exists(phy_small_path))
                        {
                            System.IO.File.Delete(phy_small_path);
                        }
                    }

                }

                new GalleryBAL().DeleteAllGalleryImage(En_GalleryType.Destination.ToString(), destinationid);

                return "true";
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }

        /// <summary>
        /// True only when the normalized path lies directly inside the folder. For example,
        /// "...\Destination\Origin_1.png" passes; a name with "..\" resolves above the root and
        /// fails StartsWith, while "sub\x.png" fails because a separator follows the root.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var root = Path.GetFullPath(folder);
            var full = Path.GetFullPath(path);
            // The separator search starts at root.Length, so any subfolder level makes the result
            // false.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                && full.IndexOfAny(new[] { '\\', '/' }, root.Length) < 0;
        }

        /// <summary>
        /// Unlike the other toggles, a failure sets errormsg and also returns the exception message
        /// instead of "false".
        /// </summary>
        public string ChangeVisibilityDI(int imageid, bool status)
        {
            try
            {
                var tblgallery = new GalleryBAL().FetchById(imageid);
                tblgallery.Visible = status;
                new GalleryBAL().Edit(tblgallery);
                return "true";
            }
            catch (System.Exception ex)
            {
                TempData["errormsg"] = ex.Message;                
                return ex.Message;
            }



        }
    }
}
