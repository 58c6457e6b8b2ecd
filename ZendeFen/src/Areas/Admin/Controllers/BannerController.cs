/*
 * Admin pages for banners: listing them by type and language, showing an add/edit form, saving an
 * uploaded banner image, and deleting or hiding banners. SaveBannerImage first checks the upload's
 * extension against the installed image decoders and confirms that the bytes decode. It then
 * writes an Origin_ copy and a resized Small_ copy under wwwroot/Uploads/CMS_Image/Banner, both
 * named from the current tick count, optionally makes WebP copies, and then adds or edits the
 * record through BannerBAL. The edit path and DeleteBanner remove both files, using
 * GetImageFileName to strip any folder from the stored name. Outcomes reach the Index page as
 * TempData messages.
 */
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System.Collections.Generic;
using System;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using ObbeMex;

using Microsoft.AspNetCore.Mvc;

using Mapster;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.AspNetCore.Http;

#pragma warning disable

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class BannerController : AdminBaseController
    {
        /// <summary>
        /// Loads the constants in the "Banner" group for the page's banner-type choices; no banner
        /// rows are loaded here.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.lstBannerType = new Cms_ConstantBAL().SelectAll("Banner");
            return View("Index");
        }

        /// <summary>
        /// Returns the add/edit form as a partial view. Id 0 means a new banner, which starts
        /// hidden; any other id loads the stored record and maps it into the form model with
        /// Mapster's Adapt, which matches properties by name.
        /// </summary>
        public ActionResult ManageBannerImage(int bannerid = 0)
        {
            ViewBag.Language = new BannerBAL().FetchLanguage();
            ViewBag.lstBannerType = new Cms_ConstantBAL().SelectAll("Banner");
            var objbanner = new BannerMetadata();
            if (bannerid == 0)
            {
                objbanner.Visible = false;
            }
            else
            {
                var banner = new BannerBAL().FetchById(bannerid);
                objbanner = banner.Adapt<BannerMetadata>();
            }
            return PartialView("ManageBannerImage", objbanner);
        }

        /// <summary>
        /// Re-encodes the image read from the stream into a file under wwwroot. The target path
        /// loses "~" and its slashes become backslashes, so "~/Uploads/a.jpg" becomes
        /// ContentRootPath + "wwwroot\Uploads\a.jpg"; no separator is added after the content root.
        /// The encoder is chosen from the file name's extension, ignoring case.
        /// </summary>
        public void CompressImage(Stream sourcePath, string targetPath, string fileName)
        {
            using (Image image = Image.FromStream(sourcePath))
            {
                Bitmap b = new Bitmap(sourcePath);
                // Width and height are taken unchanged from the source, so objBitmap is a
                // same-size copy, not a smaller one.
                int newWidth = b.Width;
                int newHeight = b.Height;

                Bitmap objBitmap = new Bitmap(b, newWidth, newHeight);

                Graphics objGraphics = Graphics.FromImage(objBitmap);

                bool isJpeg = false;
                ImageCodecInfo jpgEncoder = null;
                // Each recognised extension (.jpg, .jpeg, .bmp, .tiff, .gif, .png) sets isJpeg and
                // picks its own format's codec; any other extension leaves isJpeg false and uses
                // the plain Save below.
                if (fileName.ToLower().EndsWith(".jpg") || fileName.ToLower().EndsWith(".jpeg"))
                {
                    isJpeg = true;
                    jpgEncoder = GetEncoder(ImageFormat.Jpeg);
                }
                else if (fileName.ToLower().EndsWith(".bmp"))
                {
                    isJpeg = true;
                    jpgEncoder = GetEncoder(ImageFormat.Bmp);
                }
                else if (fileName.ToLower().EndsWith(".tiff"))
                {
                    isJpeg = true;
                    jpgEncoder = GetEncoder(ImageFormat.Tiff);
                }
                else if (fileName.ToLower().EndsWith(".gif"))
                {
                    isJpeg = true;
                    jpgEncoder = GetEncoder(ImageFormat.Gif);
                }
                else if (fileName.ToLower().EndsWith(".png"))
                {
                    isJpeg = true;
                    jpgEncoder = GetEncoder(ImageFormat.Png);
                }

                // Quality 50 is passed as the single encoder parameter, and only in the isJpeg
                // branch.
                long myQuality = 50L;
                string filePath = "";

                filePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + targetPath.Replace("~", "").Replace("/", "\\");
                if (isJpeg)
                {
                    // Create an Encoder object based on the GUID   
                    // for the Quality parameter category.
                    System.Drawing.Imaging.Encoder myEncoder =
                        System.Drawing.Imaging.Encoder.Quality;

                    // Create an EncoderParameters object.   
                    // An EncoderParameters object has an array of EncoderParameter   
                    // objects. In this case, there is only one   
                    // EncoderParameter object in the array.   
                    EncoderParameters myEncoderParameters = new EncoderParameters(1);

                    EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, myQuality);

                    myEncoderParameters.Param[0] = myEncoderParameter;

                    image.Save(filePath, jpgEncoder, myEncoderParameters);
                }
                else
                {
                    // Reached only for unrecognised extensions; the same-size bitmap is saved with
                    // Save's default format.
                    objBitmap.Save(filePath);
                }
            }

        }
        /// <summary>
        /// Searches the list from GetImageDecoders for a codec whose FormatID equals the format's
        /// GUID and returns the first match, or null when none matches; CompressImage passes the
        /// result directly to Image.Save.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        [HttpPost]
        public ActionResult SaveBannerImage(TalviNex.BannerMetadata objbanner, IFormFile bannerimg)
        {
            try
            {
                // Cms_IsAutoWebp_Enable is read as an integer, and a missing or empty value counts
                // as 0; only the value 1 turns on the WebP copies below. A non-numeric value makes
                // Convert.ToInt32 throw, and the catch turns that into an error message.
                bool IsResize = false;
                // Size Image Settings
                var imageSize = Cms_SettingBAL.getImageWidthHieght("Cms_Banner");
                // Fetch WebP Image Setting
                var webpSetting = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : Shared.Value("Cms_IsAutoWebp_Enable"));

                // The configured size is used only when both width and height are above zero;
                // otherwise the small copy falls back to a fixed 188×100.
                if (imageSize != null && imageSize.Width > 0 && imageSize.Hieght > 0)
                {
                    IsResize = true;
                }
                Cms_Banner objbanner1 = new Cms_Banner();
                string oldImageName = null;

                if (bannerimg != null)
                {
                    // When an existing banner gets a new upload, both old files are deleted after
                    // the update, using only the file-name part of the stored path.
                    if (objbanner.BannerId != 0)
                    {
                        oldImageName = GetImageFileName(objbanner.Image);
                    }

                    // The Replace calls act on the constant path, giving
                    // "\Uploads\CMS_Image\Banner\" after "wwwroot"; the folder is created on the
                    // first upload.
                    string outputFolderPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\");
                    if (!System.IO.Directory.Exists(outputFolderPath))
                    {
                        System.IO.Directory.CreateDirectory(outputFolderPath);
                    }

                    var target = new MemoryStream();

                    bannerimg.CopyTo(target);
                    // GetBuffer returns the stream's internal buffer, which can be longer than the
                    // data written; these bytes are only used to decode the image through new
                    // MemoryStream instances.
                    var imageBytes = target.GetBuffer();

                    var filename = new FileInfo(bannerimg.FileName);
                    // The extension is checked before any file is written, so an unsupported type
                    // leaves nothing on disk and the catch reports the message.
                    if (!IsImageExtension(filename.Extension))
                    {
                        throw new InvalidOperationException("Unsupported image file type.");
                    }
                    // Decoding the bytes and disposing the image at once rejects a file whose
                    // extension passes but whose content is not a readable image, because
                    // Image.FromStream throws and the catch reports the error.
                    using (System.Drawing.Image.FromStream(new System.IO.MemoryStream(imageBytes))) { }
                    // The local time's tick count becomes the stored name, e.g.
                    // 638000000000000000.png. Both copies share it behind the Origin_ and Small_
                    // prefixes, and only this bare name is saved in objbanner.Image.
                    string newimgname = DateTime.Now.Ticks.ToString() + filename.Extension;

                    string outputFilePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Origin_" + newimgname;

                    using (var fileStream = System.IO.File.Create(outputFilePath))
                    {
                        bannerimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }
                    
                    // Code For create auto Webp Image
                    if (webpSetting == 1)
                    {
                        // ConvertToWebpImage takes the folder and the file name separately; the
                        // path it returns is not used here.
                        var webpPath = ImageFunctions.ConvertToWebpImage(outputFolderPath, "Origin_" + newimgname);
                    }

                    // The Small_ file is first written with the full upload and later overwritten
                    // by the resized image at objSmallIMg.Save.
                    string outputFilePath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Small_" + newimgname;

                    using (var fileStream = System.IO.File.Create(outputFilePath1))
                    {
                        bannerimg.CopyTo(fileStream);
                        fileStream.Flush();
                    }

                    Image objSmallIMg = null;

                    // With a configured size of 1200×400, for example, the small copy becomes
                    // 600×200, which is half of each dimension by integer division.
                    if (IsResize)
                    {
                        objSmallIMg = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(imageBytes)), imageSize.Width / 2, imageSize.Hieght / 2);
                    }
                    else
                    {
                        objSmallIMg = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new System.IO.MemoryStream(imageBytes)), 188, 100);
                    }

                    objSmallIMg.Save(outputFilePath1);

                    // Code For create auto Webp Image
                    if (webpSetting == 1)
                    {
                        var webpPath = ImageFunctions.ConvertToWebpImage(outputFolderPath, "Small_" + newimgname);
                    }
                    // Set only when a file was uploaded; otherwise objbanner.Image keeps whatever
                    // the form posted, and Adapt carries that value into the entity.
                    objbanner.Image = newimgname;
                }


                // Adapt copies the form model onto a new entity by property name, so the record
                // saved below is objbanner1.
                objbanner1 = objbanner.Adapt<Cms_Banner>();

                // BannerId 0 adds a new record; any other value edits the record with that id.
                if (objbanner.BannerId == 0)
                {
                    Cms_Banner objbanner2 = new Cms_Banner();
                    objbanner2.LanguageId = objbanner1.LanguageId;
                    ViewBag.LanguageId = objbanner1.LanguageId;
                    if (objbanner2.Visible.ToString() == null)
                    {
                        objbanner2.Visible = false;
                    }
                    else
                    {
                        objbanner2.Visible = objbanner.Visible;
                    }

                    new BannerBAL().Add(objbanner1);
                    TempData["successmsg"] = "Banner is added successfully .";
                }
                else
                {
                    Cms_Banner objbanner2 = new Cms_Banner();
                    objbanner2.LanguageId = objbanner.LanguageId;
                    ViewBag.LanguageId = objbanner.LanguageId;
                    if (objbanner2.Visible.ToString() == null)
                    {
                        objbanner2.Visible = false;
                    }
                    else
                    {
                        objbanner2.Visible = objbanner.Visible;
                    }
                    new BannerBAL().Edit(objbanner1);
                    // If Edit throws, the catch runs before this point and the old images stay on
                    // disk, while the newly written files are kept either way.
                    if (oldImageName != null)
                    {
                        string outputFilePathDel = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Origin_" + oldImageName;
                        System.IO.File.Delete(outputFilePathDel);

                        string outputFilePathDel1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Small_" + oldImageName;
                        System.IO.File.Delete(outputFilePathDel1);
                    }
                    TempData["successmsg"] = "Banner is updated successfully.";
                }

                // Both success and failure redirect to Index, so the outcome travels to the next
                // request in TempData.
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                TempData["errormsg"] = e.Message;
                return RedirectToAction("Index");
            }

        }

        [HttpGet]
        public ActionResult BannerImageList(string bannerType, int LanguageId)
        {
            // A missing or non-positive LanguageId falls back to 1, and the same value is handed
            // to the view.
            LanguageId = LanguageId <= 0 ? 1 : LanguageId;
            ViewBag.LanguageId = LanguageId;
            List<Cms_Banner> lstbanner = new BannerBAL().SelectAll().Where(b => b.BannerType == bannerType && b.LanguageId == LanguageId).ToList();
            return PartialView("_BannerImageList", lstbanner);
        }

        /// <summary>
        /// Returns "true" or "false" as text. The database row is deleted before the files, so an
        /// error while deleting a file reports "false" even though the record is already gone. A
        /// missing or empty stored image name yields paths ending in the bare prefixes.
        /// </summary>
        public string DeleteBanner(int bannerid)
        {
            try
            {
                Cms_Banner objbanner = new BannerBAL().FetchById(bannerid);
                string image = GetImageFileName(objbanner.Image);
                new BannerBAL().Delete(bannerid);

                string OutputFilePath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Origin_" + image;

                if (System.IO.File.Exists(OutputFilePath))
                {
                    System.IO.File.Delete(OutputFilePath);
                }

                string OutputFilePath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", "\\") + "Small_" + image;

                if (System.IO.File.Exists(OutputFilePath1))
                {
                    System.IO.File.Delete(OutputFilePath1);
                }

                TempData["successmsg"] = "Banner is deleted successfully.";
                return "true";
            }
            catch (Exception e)
            {
                TempData["errormsg"] = e.Message;
                return "false";
            }

        }

        /// <summary>
        /// Upper-cases the extension into a wildcard such as "*.PNG" and compares it exactly
        /// against each decoder's semicolon-separated FilenameExtension list, also upper-cased; an
        /// empty or null extension is rejected.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }
            string pattern = "*" + extension.ToUpperInvariant();
            return ImageCodecInfo.GetImageDecoders().Any(c => (c.FilenameExtension ?? "").ToUpperInvariant().Split(';').Contains(pattern));
        }

        /// <summary>
        /// Treats both slash kinds as separators and keeps the last segment, so
        /// "/Uploads/CMS_Image/Banner/123.jpg" yields "123.jpg"; null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string GetImageFileName(string image)
        {
            if (string.IsNullOrEmpty(image))
            {
                return image;
            }
            return Path.GetFileName(image.Replace("\\", "/").Split('/').Last());
        }

        /// <summary>
        /// Loads the record, sets Visible to the given status and saves the whole record back. On
        /// failure it returns the exception message rather than "false".
        /// </summary>
        public string ChangeVisibilityPL(int bannerid, bool status)
        {
            try
            {
                Cms_Banner objbanner = new BannerBAL().FetchById(bannerid);
                objbanner.Visible = status;
                new BannerBAL().Edit(objbanner);
                return "true";
            }
            catch (Exception e)
            {
                TempData["errormsg"] = e.Message;
                return e.Message;
            }

        }

    }
}
