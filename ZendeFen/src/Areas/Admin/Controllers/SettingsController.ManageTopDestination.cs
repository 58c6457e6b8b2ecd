/*
 * Handles the posted admin form that adds or updates a top-destination or deal record. When an
 * image is uploaded, it is checked, stored twice (a full and a small resized copy) under one of
 * three folders, and optionally converted to WebP. Location, via-point and airline text is then
 * cut down to bare codes, and the record is checked field by field. When no search URL was posted,
 * one is built, and the record is saved through TopDestinationBL. oldImageFolder and oldImageName
 * carry the previous file name from the image step to the end of an edit, so old files are deleted
 * only after the update call. Every outcome is returned as a JSON string: a validation message,
 * "success", or "error : " plus an exception message.
 */
using VALDEDOR;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Controllers;
using ZentaVik;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Text;
using ZendeFen.Areas.Admin.Classes;
using Microsoft.AspNetCore.Http;
using System.Drawing;



namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        #region Top Desitnation

        /// <summary>
        /// Accepts POST only. The result is always a JSON string, so callers must compare text
        /// rather than read a status code or an object.
        /// </summary>
        [AcceptVerbs("Post")]
        public ActionResult ManageTopDestination(MELTAFEN.Models.TopDestinations objTopDestination, IFormFile depimg)
        {
            try
            {               
                // WebP conversion runs only when the setting parses to exactly 1. A missing or
                // empty setting gives 0, and non-numeric text throws a FormatException, which the
                // catch at the end turns into an "error : ..." reply.
                int autoWebp = 0;
                autoWebp = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable")) ? "0" : ObbeMex.Shared.Value("Cms_IsAutoWebp_Enable"));         

                #region  image  

                // Both stay null unless an image is uploaded for an existing record (SrNo not 0).
                // The delete step after EditTopDestination relies on that to decide whether old
                // files exist to remove.
                string oldImageFolder = null;
                string oldImageName = null;
                // Without an upload, no file work happens and objTopDestination.Image keeps
                // whatever the form posted. This posted value is what the add-branch "Please
                // select Image." check sees.
                if (depimg != null)
                {
                    #region  image for banner

                    // DestinationFor picks the folder. "Cms" goes to "Nomad" when FlightType is
                    // "Nomad" and to "DeepLink" otherwise, and "Deals" goes to "Deals". Any other
                    // DestinationFor value ignores the uploaded file.
                    if (objTopDestination.DestinationFor == "Cms")
                    {
                        if (objTopDestination.FlightType == "Nomad")
                        {
                            // Configured dimensions are used only when both width and height are
                            // above zero. Otherwise the fixed 780x410 and 365x190 sizes apply.
                            bool isImgWithSize = false;

                            /* --------------------------- get image height width ---------------------------*/
                            ImageSizeMaster objImgDtl = Cms_SettingBAL.getImageWidthHieght("Nomad");
                            if (objImgDtl != null)
                            {
                                if (objImgDtl.Width > 0 && objImgDtl.Hieght > 0)
                                {
                                    isImgWithSize = true;
                                }
                            }

                            // The old file name must be read here, before objTopDestination.Image
                            // is replaced by the new name further down. Path.GetFileName strips
                            // any folder part, so both a bare name and a stored path give the same
                            // name.
                            if (objTopDestination.SrNo != 0)
                            {
                                oldImageFolder = "Nomad";
                                oldImageName = Path.GetFileName(objTopDestination.Image);
                            }


                            // The path is built by plain concatenation, and forward slashes become
                            // backslashes. For example, ContentRootPath + "wwwroot" +
                            // "\Uploads\CMS_Image\Nomad\". The folder is created on first use so
                            // that File.Create below does not fail.
                            string dirPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Nomad" + "/").Replace("~", "").Replace(@"/", @"\");
                            if (!System.IO.Directory.Exists(dirPath))
                            {
                                System.IO.Directory.CreateDirectory(dirPath);
                            }



                            // The upload is copied once into memory. Every decode and resize below
                            // reads from these bytes instead of the form stream.
                            MemoryStream target = new MemoryStream();
                            depimg.CopyTo(target);
                            byte[] byteData = target.GetBuffer();
                            FileInfo fi = new FileInfo(depimg.FileName);
                            String ext = fi.Extension;
                            // The new name is the current tick count plus the uploaded extension,
                            // for example "638123456789012345.jpg". It becomes
                            // "Origin_638123456789012345.jpg" and "Small_638123456789012345.jpg"
                            // on disk.
                            String fileNamenew = (DateTime.Now.Ticks.ToString() + ext);
                            string rootPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Nomad" + "/").Replace("~", "").Replace(@"/", @"\");
                            string filePath = rootPath + "Origin_" + fileNamenew;
                            // Decoding and immediately disposing the image acts as a format check.
                            // Bytes that are not an image throw here, before any file is written,
                            // and the catch returns the exception message.
                            System.Drawing.Image.FromStream(new MemoryStream(byteData)).Dispose();
                            // The raw upload is written first. image.Save below targets the same
                            // path and replaces these bytes with the resized picture.
                            using (FileStream f = System.IO.File.Create(filePath))
                            {
                                depimg.CopyTo(f);
                                f.Flush();
                            }
                            System.Drawing.Image image = null;
                            // Full size is the configured width and height when both are set,
                            // otherwise 780x410.
                            if (isImgWithSize)
                            {
                                image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width, objImgDtl.Hieght);
                            }
                            else
                            {
                                image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 780, 410);
                            }

                            // Image.Save picks its encoding from the image itself, not from the
                            // file extension, so the saved file keeps the extension the uploader
                            // supplied.
                            image.Save(filePath);

                            // The WebP step works from the folder plus the "Origin_" file name
                            // just saved, so it must run after image.Save.
                            if (autoWebp == 1)
                            {
                                string fileForbanner = ImageFunctions.ConvertToWebpImage(rootPath, "Origin_" + fileNamenew, false); //---------Convert webp

                            }

                            string rootPath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Nomad" + "/").Replace("~", "").Replace(@"/", @"\");
                            // The small copy shares the tick-based name with an "Small_" prefix,
                            // so one stored name is enough to find both files.
                            string filePath1 = rootPath1 + "Small_" + fileNamenew;
                            using (FileStream f1 = System.IO.File.Create(filePath1))
                            {
                                depimg.CopyTo(f1);
                                f1.Flush();
                            }
                            System.Drawing.Image image1 = null;
                            // The small copy uses half the configured size, with integer division.
                            // A configured 1200x601 gives 600x300. Without a configuration it uses
                            // 365x190.
                            if (isImgWithSize)
                            {
                                image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width / 2, objImgDtl.Hieght / 2);
                            }
                            else
                            {
                                image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 365, 190);
                            }
                            image1.Save(filePath1);

                            if (autoWebp == 1)
                            {
                                string fileSmallbanner = ImageFunctions.ConvertToWebpImage(rootPath1, "Small_" + fileNamenew, false); //---------Convert webp

                            }

                            
                            // Only the bare generated name is stored, without a folder or prefix.
                            // Readers must add "Origin_" or "Small_" and the folder themselves.
                            objTopDestination.Image = fileNamenew;
                        }
                        else
                        {
                            // Same store-twice steps as the Nomad branch, but under "DeepLink".
                            // The size starts from the "Cms_DeepLink" setting and is replaced by a
                            // service-specific setting when one exists.
                            bool isImgWithSize = false;

                            /* --------------------------- get image height width ---------------------------*/
                            ImageSizeMaster objImgDtl = Cms_SettingBAL.getImageWidthHieght("Cms_DeepLink");
                            // ServiceType is lowered before comparing, so "Flight" and "FLIGHT"
                            // both match. A null ServiceType throws here, and the catch returns
                            // its message instead of the "Please select Service." reply.
                            if (objTopDestination.ServiceType.ToLower() == "flight")
                            {
                                // The specific setting is read once to test for null and again to
                                // use it. When it is null, the general "Cms_DeepLink" size from
                                // above stays in effect.
                                if (Cms_SettingBAL.getImageWidthHieght("Cms_DeepLink_Flight") != null)
                                {
                                    objImgDtl = Cms_SettingBAL.getImageWidthHieght("Cms_DeepLink_Flight");
                                }
                            }
                            else if (objTopDestination.ServiceType.ToLower() == "hotel")
                            {
                                if (Cms_SettingBAL.getImageWidthHieght("Cms_DeepLink_Hotel") != null)
                                {
                                    objImgDtl = Cms_SettingBAL.getImageWidthHieght("Cms_DeepLink_Hotel");
                                }
                            }
                            if (objImgDtl != null)
                            {
                                if (objImgDtl.Width > 0 && objImgDtl.Hieght > 0)
                                {
                                    isImgWithSize = true;
                                }
                            }

                            // Marks the previous deep-link files for deletion, which happens only
                            // after the edit is saved.
                            if (objTopDestination.SrNo != 0)
                            {
                                oldImageFolder = "DeepLink";
                                oldImageName = Path.GetFileName(objTopDestination.Image);
                            }


                            // Same folder rule as for Nomad images, with "DeepLink" as the last
                            // folder.
                            string dirPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "DeepLink" + "/").Replace("~", "").Replace(@"/", @"\");
                            if (!System.IO.Directory.Exists(dirPath))
                            {
                                System.IO.Directory.CreateDirectory(dirPath);
                            }



                            MemoryStream target = new MemoryStream();
                            depimg.CopyTo(target);
                            byte[] byteData = target.GetBuffer();
                            FileInfo fi = new FileInfo(depimg.FileName);
                            String ext = fi.Extension;
                            String fileNamenew = (DateTime.Now.Ticks.ToString() + ext);
                            string rootPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "DeepLink" + "/").Replace("~", "").Replace(@"/", @"\");
                            string filePath = rootPath + "Origin_" + fileNamenew;
                            // Same decode check as above: a non-image upload stops the request
                            // before anything is written to the DeepLink folder.
                            System.Drawing.Image.FromStream(new MemoryStream(byteData)).Dispose();
                            using (FileStream f = System.IO.File.Create(filePath))
                            {
                                depimg.CopyTo(f);
                                f.Flush();
                            }
                            System.Drawing.Image image = null;
                            if (isImgWithSize)
                            {
                                image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width, objImgDtl.Hieght);
                            }
                            else
                            {
                                image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 780, 410);
                            }

                            image.Save(filePath);

                            if (autoWebp == 1)
                            {
                                string fileForbanner = ImageFunctions.ConvertToWebpImage(rootPath, "Origin_" + fileNamenew, false); //---------Convert webp

                            }


                            string rootPath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "DeepLink" + "/").Replace("~", "").Replace(@"/", @"\");
                            string filePath1 = rootPath1 + "Small_" + fileNamenew;
                            using (FileStream f1 = System.IO.File.Create(filePath1))
                            {
                                depimg.CopyTo(f1);
                                f1.Flush();
                            }
                            System.Drawing.Image image1 = null;
                            if (isImgWithSize)
                            {
                                image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width / 2, objImgDtl.Hieght / 2);
                            }
                            else
                            {
                                image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 365, 190);
                            }
                            image1.Save(filePath1);

                            if (autoWebp == 1)
                            {
                                string fileSmallbanner = ImageFunctions.ConvertToWebpImage(rootPath1, "Small_" + fileNamenew, false); //---------Convert webp

                            }

                            // As in the Nomad branch, the stored value is the bare tick-based
                            // name.
                            objTopDestination.Image = fileNamenew;
                        }
                    }
                    #endregion
                    #region  image for Deals
                    else if (objTopDestination.DestinationFor == "Deals")
                    {
                        // Deals images follow the same steps with the "Deals" size setting and
                        // folder. ServiceType and FlightType do not affect the size here.
                        bool isImgWithSize = false;

                        /* --------------------------- get image height width ---------------------------*/
                        ImageSizeMaster objImgDtl = Cms_SettingBAL.getImageWidthHieght("Deals");
                        if (objImgDtl != null)
                        {
                            if (objImgDtl.Width > 0 && objImgDtl.Hieght > 0)
                            {
                                isImgWithSize = true;
                            }
                        }

                        // The old Deals image is removed only after EditTopDestination succeeds;
                        // on add, SrNo is 0 and nothing is marked.
                        if (objTopDestination.SrNo != 0)
                        {
                            oldImageFolder = "Deals";
                            oldImageName = Path.GetFileName(objTopDestination.Image);
                        }


                        // Files are written here, before the field checks further down run. A
                        // request rejected by those checks has already stored its new image files.
                        string dirPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Deals" + "/").Replace("~", "").Replace(@"/", @"\");
                        if (!System.IO.Directory.Exists(dirPath))
                        {
                            System.IO.Directory.CreateDirectory(dirPath);
                        }



                        MemoryStream target = new MemoryStream();
                        depimg.CopyTo(target);
                        byte[] byteData = target.GetBuffer();
                        FileInfo fi = new FileInfo(depimg.FileName);
                        String ext = fi.Extension;
                        String fileNamenew = (DateTime.Now.Ticks.ToString() + ext);
                        string rootPath = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Deals" + "/").Replace("~", "").Replace(@"/", @"\");
                        string filePath = rootPath + "Origin_" + fileNamenew;
                        // Same decode check as the other branches.
                        System.Drawing.Image.FromStream(new MemoryStream(byteData)).Dispose();
                        using (FileStream f = System.IO.File.Create(filePath))
                        {
                            depimg.CopyTo(f);
                            f.Flush();
                        }
                        System.Drawing.Image image = null;
                        if (isImgWithSize)
                        {
                            image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width, objImgDtl.Hieght);
                        }
                        else
                        {
                            image = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 780, 410);
                        }

                        image.Save(filePath);


                        if (autoWebp == 1)
                        {
                            string fileForbanner = ImageFunctions.ConvertToWebpImage(rootPath, "Origin_" + fileNamenew, false); //---------Convert webp

                        }

                        string rootPath1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + "Deals" + "/").Replace("~", "").Replace(@"/", @"\");
                        string filePath1 = rootPath1 + "Small_" + fileNamenew;
                        using (FileStream f1 = System.IO.File.Create(filePath1))
                        {

                            depimg.CopyTo(f1);
                            f1.Flush();

                        }
                        System.Drawing.Image image1 = null;
                        if (isImgWithSize)
                        {
                            image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), objImgDtl.Width / 2, objImgDtl.Hieght / 2);
                        }
                        else
                        {
                            image1 = ImageFunctions.ResizeImage(System.Drawing.Image.FromStream(new MemoryStream(byteData)), 365, 190);
                        }
                        image1.Save(filePath1);

                        if (autoWebp == 1)
                        {
                            string fileSmallbanner = ImageFunctions.ConvertToWebpImage(rootPath1, "Small_" + fileNamenew, false); //---------Convert webp

                        }

                        // The new name replaces any posted value, so the add-branch image check
                        // passes whenever a file was uploaded to a known DestinationFor.
                        objTopDestination.Image = fileNamenew;
                    }
                    #endregion

                }

                #endregion image

                #region  string cutter for location

                {

                    // The form sends display text such as "New Delhi (DEL)". LastIndexOf finds the
                    // last "(" at index 10, and Substring(11, 3) yields "DEL".
                    if (objTopDestination.Origin != null)
                    {
                        int cutterOrigin = objTopDestination.Origin.LastIndexOf("(");
                        // Only a "(" after the first character counts. Text with no "(" or with
                        // "(" at index 0 clears the field instead.
                        if (cutterOrigin > 0)
                        {
                            // Exactly three characters are taken after "(". Fewer than three after
                            // it, as in "X (DE", throws an ArgumentOutOfRangeException, which the
                            // catch reports.
                            string Origin = objTopDestination.Origin.Substring(cutterOrigin + 1, 3);
                            objTopDestination.Origin = Origin;
                        }
                        else
                        {
                            // A bare code such as "DEL" with no parentheses becomes null here.
                            // That makes the required Origin or Destination checks below fail.
                            objTopDestination.Origin = null;
                        }

                    }
                    if (objTopDestination.Destination != null)
                    {
                        int cutterDestination = objTopDestination.Destination.LastIndexOf("(");
                        if (cutterDestination > 0)
                        {
                            string Destination = objTopDestination.Destination.Substring(cutterDestination + 1, 3);
                            objTopDestination.Destination = Destination;
                        }
                        else
                        {
                            objTopDestination.Destination = null;
                        }
                    }

                    // Airlines use the same cut but take two characters, so "Air India (AI)"
                    // becomes "AI". Unlike the locations, text without "(" is kept as posted.
                    if (objTopDestination.AirlineCodeList != null)
                    {
                        int cutterAirline = objTopDestination.AirlineCodeList.LastIndexOf("(");
                        if (cutterAirline > 0)
                        {
                            string AirlineCodeList = objTopDestination.AirlineCodeList.Substring(cutterAirline + 1, 2);
                            objTopDestination.AirlineCodeList = AirlineCodeList;
                        }
                        else
                        {
                          objTopDestination.AirlineCodeList= objTopDestination.AirlineCodeList;
                        }


                    }
                    // The nine via points use the location rule: three characters after the last
                    // "(", or null. A cleared ViaLocation_1 or ViaLocation_2 then fails the Nomad
                    // checks when adding.
                    if (objTopDestination.ViaLocation_1 != null)
                    {
                        int viaLocation1 = objTopDestination.ViaLocation_1.LastIndexOf("(");
                        if (viaLocation1 > 0)
                        {
                            string ViaLocation_1 = objTopDestination.ViaLocation_1.Substring(viaLocation1 + 1, 3);
                            objTopDestination.ViaLocation_1 = ViaLocation_1;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_1 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_2 != null)
                    {
                        int viaLocation2 = objTopDestination.ViaLocation_2.LastIndexOf("(");
                        if (viaLocation2 > 0)
                        {
                            string ViaLocation_2 = objTopDestination.ViaLocation_2.Substring(viaLocation2 + 1, 3);
                            objTopDestination.ViaLocation_2 = ViaLocation_2;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_2 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_3 != null)
                    {
                        int viaLocation3 = objTopDestination.ViaLocation_3.LastIndexOf("(");
                        if (viaLocation3 > 0)
                        {
                            string ViaLocation_3 = objTopDestination.ViaLocation_3.Substring(viaLocation3 + 1, 3);
                            objTopDestination.ViaLocation_3 = ViaLocation_3;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_3 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_4 != null)
                    {
                        int viaLocation4 = objTopDestination.ViaLocation_4.LastIndexOf("(");
                        if (viaLocation4 > 0)
                        {
                            string ViaLocation_4 = objTopDestination.ViaLocation_4.Substring(viaLocation4 + 1, 3);
                            objTopDestination.ViaLocation_4 = ViaLocation_4;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_4 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_5 != null)
                    {
                        int viaLocation5 = objTopDestination.ViaLocation_5.LastIndexOf("(");
                        if (viaLocation5 > 0)
                        {
                            string ViaLocation_5 = objTopDestination.ViaLocation_5.Substring(viaLocation5 + 1, 3);
                            objTopDestination.ViaLocation_5 = ViaLocation_5;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_5 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_6 != null)
                    {
                        int viaLocation6 = objTopDestination.ViaLocation_6.LastIndexOf("(");
                        if (viaLocation6 > 0)
                        {
                            string ViaLocation_6 = objTopDestination.ViaLocation_6.Substring(viaLocation6 + 1, 3);
                            objTopDestination.ViaLocation_6 = ViaLocation_6;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_6 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_7 != null)
                    {
                        int viaLocation7 = objTopDestination.ViaLocation_7.LastIndexOf("(");
                        if (viaLocation7 > 0)
                        {
                            string ViaLocation_7 = objTopDestination.ViaLocation_7.Substring(viaLocation7 + 1, 3);
                            objTopDestination.ViaLocation_7 = ViaLocation_7;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_7 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_8 != null)
                    {
                        int viaLocation8 = objTopDestination.ViaLocation_8.LastIndexOf("(");
                        if (viaLocation8 > 0)
                        {
                            string ViaLocation_8 = objTopDestination.ViaLocation_8.Substring(viaLocation8 + 1, 3);
                            objTopDestination.ViaLocation_8 = ViaLocation_8;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_8 = null;
                        }
                    }
                    if (objTopDestination.ViaLocation_9 != null)
                    {
                        int viaLocation9 = objTopDestination.ViaLocation_9.LastIndexOf("(");
                        if (viaLocation9 > 0)
                        {
                            string ViaLocation_9 = objTopDestination.ViaLocation_9.Substring(viaLocation9 + 1, 3);
                            objTopDestination.ViaLocation_9 = ViaLocation_9;
                        }
                        else
                        {
                            objTopDestination.ViaLocation_9 = null;
                        }
                    }
                }
                #endregion

                #region manage record
                // Set by exactly one branch below: a validation message or "success".
                ActionResult ReturnResult = null;
                // A non-zero SrNo means an update. Zero means a new record, which goes through a
                // longer list of checks.
                if (objTopDestination.SrNo != 0)
                {
                    // Updates check only Service, FlightType (for Deals flights alone), and
                    // Destination. Origin, the image and the Nomad via points are not required on
                    // edit. The first failing check becomes the reply.
                    if (objTopDestination.ServiceType == null || objTopDestination.ServiceType == "")
                    {
                        ReturnResult = Json("Please select Service.");
                    }
                    else if (objTopDestination.DestinationFor == "Deals"
                        && objTopDestination.ServiceType == "Flight"
                        && (objTopDestination.FlightType == null || objTopDestination.FlightType == ""))
                    {
                        ReturnResult = Json("Please select FlightType.");
                    }                
                    else if (objTopDestination.Destination == null || objTopDestination.Destination == "")
                    {
                        ReturnResult = Json("Please enter Destination.");
                    }
                    else
                    {
                        // A posted SearchUrl is saved unchanged. One is built only when the field
                        // is empty.
                        if (objTopDestination.SearchUrl == null || objTopDestination.SearchUrl == "")
                        {
                            StringBuilder strURL = new StringBuilder();
                            string concatDepDate = "";
                            string concatReturnDate = "";
                            // Today's date, without time, is the base for AddDays. It is replaced
                            // below by DeptDate when AddDays is not set.
                            var date = DateTime.Now.Date;
                            if (objTopDestination.ServiceType == "Flight")
                            {
                                // FlightType maps to the URL code: "OneWay" gives O, "RoundTrip"
                                // gives R, and any other value, including empty on a non-Deals
                                // edit, gives N with a NomadId.
                                if (objTopDestination.FlightType == "OneWay")
                                {
                                    // An unset DeptDate or ReturnDate renders as empty text,
                                    // leaving "&deptdate_1=" or "&retdate=" with no value. The
                                    // AddDays steps below rely on those keys to insert dates. A
                                    // missing LanguageId in the session converts to 0.
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=O&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                                else if (objTopDestination.FlightType == "RoundTrip")
                                {
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=R&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                                else
                                {
                                    // On edit the record already has its SrNo, so NomadId is
                                    // filled in directly rather than patched after saving.
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=N&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&NomadId=" + objTopDestination.SrNo + "&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                            }
                            else
                            {
                                // Every ServiceType other than "Flight" builds a hotel search,
                                // with Destination used as the city and the dates placed under
                                // checkin and checkout.
                                strURL.Append("Hotel/Search?RequestType=" + objTopDestination.ServiceType + "&city=" + objTopDestination.Destination + "&checkin=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&checkout=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&nationality=6&CountryOfResidence=6&ADT=" + objTopDestination.NoofPax + "&CHD=0&CHDAge1=0&CHDAge2=0&CHDAge3=0&CHDAge4=0&IsAdvanceSearch=0&IsExternalAccess=1&IsMobile=0&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
                                objTopDestination.SearchUrl = strURL.ToString();
                            }

                            // AddDays sets the departure relative to today. With AddDays = 7, the
                            // date one week from today is written as dd-MM-yyyy. Values beyond the
                            // Int16 range throw an OverflowException.
                            if (objTopDestination.AddDays != null)
                            {
                                concatDepDate = string.Format("{0:dd-MM-yyyy}", date.AddDays(Convert.ToInt16(objTopDestination.AddDays)));  ///For Show avaialble Fare
                                date = DateTime.Now.Date;
                                // date is kept at today plus AddDays, so a return offset is
                                // counted from the departure and not from today.
                                date = date.AddDays(Convert.ToInt16(objTopDestination.AddDays));
                                if (objTopDestination.ServiceType == "Flight")
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&deptdate_1=", "&deptdate_1=" + concatDepDate);
                                }
                                else
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&checkin=", "&checkin=" + concatDepDate);
                                }
                            }
                            else
                            {
                                // Without AddDays, the return offset counts from the posted
                                // DeptDate. A null DeptDate converts to DateTime.MinValue, which
                                // then becomes the base.
                                date = Convert.ToDateTime(objTopDestination.DeptDate);
                            }

                            // AddDaysDepa counts from the departure date. With AddDays = 7 and
                            // AddDaysDepa = 3, the return date falls ten days from today.
                            if (objTopDestination.AddDaysDepa != null)
                            {
                                concatReturnDate = string.Format("{0:dd-MM-yyyy}", date.AddDays(Convert.ToInt16(objTopDestination.AddDaysDepa)));
                                if (objTopDestination.ServiceType == "Flight")
                                {
                                    // Replace inserts the date right after the key, so it works
                                    // because an unset date left the key empty in the URL built
                                    // above.
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&retdate=", "&retdate=" + concatReturnDate);

                                }
                                else
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&checkout=", "&checkout=" + concatReturnDate);

                                }
                            }
                        }
                        // The record is saved before the old files are removed. If the save
                        // throws, the catch returns and the old image files stay on disk.
                        TopDestinationBL.EditTopDestination(objTopDestination);
                        // Set only when a new image was uploaded on this edit. Otherwise the
                        // existing files are left alone.
                        if (oldImageFolder != null)
                        {
                            string rootPathOrigin = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + oldImageFolder + "/").Replace("~", "").Replace(@"/", @"\");
                            var OriginDeleteBlog = rootPathOrigin + "Origin_" + oldImageName;
                            // File.Delete does nothing for a missing file, and the folder was
                            // created during the upload step. A missing old image therefore does
                            // not fail the update.
                            System.IO.File.Delete(OriginDeleteBlog);

                            string rootPathOrigin1 = ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("/Uploads/CMS_Image/" + oldImageFolder + "/").Replace("~", "").Replace(@"/", @"\");
                            var OriginDeleteBlog1 = rootPathOrigin1 + "Small_" + oldImageName;
                            System.IO.File.Delete(OriginDeleteBlog1);
                        }

                        // The update path reports "success" only after the save and the file
                        // deletion both finish without throwing.
                        ReturnResult = Json("success");
                    }
                }
                else
                {
                    // Checks run in this order and stop at the first failure, so the reply names
                    // only one missing field at a time.
                    if (objTopDestination.DestinationFor == null || objTopDestination.DestinationFor == "")
                    {
                        ReturnResult = Json("Please select Destination For.");
                    }
                    else if (objTopDestination.ServiceType == null || objTopDestination.ServiceType == "")
                    {
                        ReturnResult = Json("Please select Service.");
                    }
                    else if (objTopDestination.ServiceType == "Flight" && (objTopDestination.FlightType == null || objTopDestination.FlightType == ""))
                    {
                        ReturnResult = Json("Please select FlightType.");
                    }
                    else if (objTopDestination.DestinationFor != "Deals" && objTopDestination.ServiceType != "Hotel" && (objTopDestination.Origin == null || objTopDestination.Origin == ""))
                    {
                        ReturnResult = Json("Please enter Origin.");
                    }
                    else if (objTopDestination.Destination == null || objTopDestination.Destination == "")
                    {
                        ReturnResult = Json("Please enter Destination.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.ViaLocation_1 == null || objTopDestination.ViaLocation_1 == ""))
                    {
                        ReturnResult = Json("Please enter First Location.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.Vialocation_1_MinNights == null || objTopDestination.Vialocation_1_MinNights == 0))
                    {
                        ReturnResult = Json("Please enter First Min Nights.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.Vialocation_1_MaxNights == null || objTopDestination.Vialocation_1_MaxNights == 0))
                    {
                        ReturnResult = Json("Please enter First Max Nights.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.ViaLocation_2 == null || objTopDestination.ViaLocation_2 == ""))
                    {
                        ReturnResult = Json("Please enter Second Location.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.Vialocation_2_MinNights == null || objTopDestination.Vialocation_2_MinNights == 0))
                    {
                        ReturnResult = Json("Please enter Second Min Nights.");
                    }
                    else if (objTopDestination.FlightType == "Nomad" && (objTopDestination.Vialocation_2_MaxNights == null || objTopDestination.Vialocation_2_MaxNights == 0))
                    {
                        ReturnResult = Json("Please enter Second Max Nights.");
                    }
                    else if (objTopDestination.Image == null || objTopDestination.Image == "")
                    {
                        ReturnResult = Json("Please select Image.");
                    }
                    else
                    {
                        if (objTopDestination.SearchUrl == null || objTopDestination.SearchUrl == "")
                        {
                            StringBuilder strURL = new StringBuilder();
                            string concatDepDate = "";
                            string concatReturnDate = "";
                            var date = DateTime.Now.Date;
                            if (objTopDestination.ServiceType == "Flight")
                            {
                                if (objTopDestination.FlightType == "OneWay")
                                {
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=O&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                                else if (objTopDestination.FlightType == "RoundTrip")
                                {
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=R&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                                else
                                {
                                    // On add the SrNo is still 0, so NomadId=0 is written as a
                                    // placeholder and patched once the record has been added.
                                    strURL.Append("Flight/Search?RequestType=" + objTopDestination.ServiceType + "&FlightType=N&Class=Any&ADT=" + objTopDestination.NoofPax + "&CHD=0&INF=0&origin_1=" + objTopDestination.Origin + "&Dest_1=" + objTopDestination.Destination + "&deptdate_1=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&retdate=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&NomadId=0&IsAdvanceSearch=0&IsExternalAccess=1&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")) + "&AirlineCode=" + objTopDestination.AirlineCodeList);
                                    objTopDestination.SearchUrl = strURL.ToString();
                                }
                            }
                            else
                            {
                                strURL.Append("Hotel/Search?RequestType=" + objTopDestination.ServiceType + "&city=" + objTopDestination.Destination + "&checkin=" + (string.IsNullOrEmpty(objTopDestination.DeptDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.DeptDate)) + "&checkout=" + (string.IsNullOrEmpty(objTopDestination.ReturnDate.ToString()) ? null : STPFunctions.GetDateFromDateTime_deals(objTopDestination.ReturnDate)) + "&nationality=6&CountryOfResidence=6&ADT=" + objTopDestination.NoofPax + "&CHD=0&CHDAge1=0&CHDAge2=0&CHDAge3=0&CHDAge4=0&IsAdvanceSearch=0&IsExternalAccess=1&IsMobile=0&LanguageId=" + Convert.ToInt32(HttpContext.Session.GetString("LanguageId")));
                                objTopDestination.SearchUrl = strURL.ToString();
                            }

                            if (objTopDestination.AddDays != null)
                            {
                                concatDepDate = string.Format("{0:dd-MM-yyyy}", date.AddDays(Convert.ToInt16(objTopDestination.AddDays)));
                                date = DateTime.Now.Date;
                                date = date.AddDays(Convert.ToInt16(objTopDestination.AddDays));
                                if (objTopDestination.ServiceType == "Flight")
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&deptdate_1=", "&deptdate_1=" + concatDepDate);
                                }
                                else
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&checkin=", "&checkin=" + concatDepDate);
                                }

                            }
                            else
                            {
                                date = Convert.ToDateTime(objTopDestination.DeptDate);
                            }

                            if (objTopDestination.AddDaysDepa != null)
                            {
                                concatReturnDate = string.Format("{0:dd-MM-yyyy}", date.AddDays(Convert.ToInt16(objTopDestination.AddDaysDepa)));
                                if (objTopDestination.ServiceType == "Flight")
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&retdate=", "&retdate=" + concatReturnDate);
                                }
                                else
                                {
                                    objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&checkout=", "&checkout=" + concatReturnDate);
                                }
                            }
                        }
                        // Only records created through this action are flagged this way. Edits
                        // leave IsSystem as posted.
                        objTopDestination.IsSystem = true;
                        TopDestinationBL.Add(objTopDestination);
                        // For Nomad trips, the placeholder is replaced with objTopDestination.SrNo
                        // as it stands after TopDestinationBL.Add, and the record is saved again.
                        // If SrNo is still 0, the Replace changes nothing.
                        if (objTopDestination.FlightType == "Nomad")
                        {
                            objTopDestination.SearchUrl = objTopDestination.SearchUrl.Replace("&NomadId=0", "&NomadId=" + objTopDestination.SrNo);
                            TopDestinationBL.EditTopDestination(objTopDestination);
                        }
                        ReturnResult = Json("success");
                    }
                }

                #endregion manage record;

                // Exactly one of the branches above has assigned a message or "success" by this
                // point.
                return ReturnResult;
            }
            catch (Exception ex)
            {
                // Any exception from the file, parsing or save steps is returned as JSON text
                // rather than as an error status, so callers must check the "error : " prefix.
                return Json("error : " + ex.Message);
            }
        }
        #endregion Top Desitnation



    }
}
