/*
 * Reads and maintains brand records and stores an uploaded brand logo in three sizes. Every data
 * method opens its own STPEntities context, so entities returned by FetchById are detached; Update
 * and Delete reattach them to a new context before saving. Name and domain lookups compare
 * case-insensitively, and the domain lookup also requires an active brand with the given branding
 * type. UploadImage and its extension helper follow the same resize flow as the branch logo
 * upload, but write under the CompanyLogo folders.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace VALDEDOR
{
    public static class BrandMasterBL
    {
        /// <summary>
        /// FetchGridData function
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                int totalRecords;
                // Unlike the branch grid, this query is not ordered before GridCommonSettings, so
                // row order depends on that call and the database.
                var _objmaster = _dbSTP.BrandMaster.AsQueryable().GridCommonSettings(grid, out totalRecords);
                // Rounds up so that a partial page counts: 41 records at PageSize 10 give 5 pages.
                var pageCount = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize);
                return new JsonResult(new
                {
                    Total = pageCount,
                    Page = grid.PageIndex,
                    Records = totalRecords,
                    Rows = (from host in _objmaster
                            select new
                            {
                                // ToArray materialises the rows while the context is still open,
                                // and the key is exposed to the grid as id.
                                id = host.BrandId,
                                host.BrandName,
                                host.LogoName,
                                host.Active
                            }).ToArray()
                });
            }
        }

        /// <summary>
        /// FetchById function
        /// </summary>
        public static BrandMaster FetchById(int BrandId)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {

                // Returns null for an unknown id and throws if more than one row matches.
                return _dbSTP.BrandMaster.Where(c => c.BrandId == BrandId).SingleOrDefault();
            }
        }
        public static List<BrandMaster> FetchAll()
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                return _dbSTP.BrandMaster.ToList();
            }
        }
        public static List<BrandMaster> FetchAllActiveBrand()
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                // Keeps only rows whose Active flag is true; the result is an empty list when none
                // are active.
                return _dbSTP.BrandMaster.Where(c => c.Active == true).ToList();
            }
        }
        /// <summary>
        /// Insert function
        /// </summary>
        public static void Insert(BrandMaster obj_BrandMaster)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    _dbSTP.BrandMaster.Add(obj_BrandMaster);
                    _dbSTP.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Throws a new plain Exception that carries only the message, so the caller does
                // not see the original exception type or stack trace.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Update function
        /// </summary>
        public static void Update(BrandMaster objBrandMaster)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                // Loads through FetchById's own context and then attaches here. An unknown id
                // gives null, and Attach throws. BrandId is then set from the same value that was
                // used for the lookup.
                var _objbrand = FetchById(objBrandMaster.BrandId);

                _dbSTP.BrandMaster.Attach(_objbrand);
                _objbrand.BrandId = objBrandMaster.BrandId;
                _objbrand.BrandName = objBrandMaster.BrandName;
                _objbrand.LogoName = objBrandMaster.LogoName;
                _objbrand.Active = objBrandMaster.Active;
                _objbrand.DomainName = objBrandMaster.DomainName;
                _objbrand.BrandingType = objBrandMaster.BrandingType;

                // Marks every mapped column as modified, so all of them are written on save.
                _dbSTP.BrandMaster.Update(_objbrand);
                _dbSTP.SaveChanges();
            }
        }

        /// <summary>
        /// Delete function
        /// </summary>
        public static void Delete(int BrandId)
        {
            var objBrdMst = FetchById(BrandId);
            if (objBrdMst != null)
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    _dbSTP.BrandMaster.Attach(objBrdMst);
                    _dbSTP.BrandMaster.Remove(objBrdMst);
                    _dbSTP.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Status selects the value written: true sets Active=1 and false sets Active=0 on the row
        /// with this BrandId. The SQL command changes the row itself, and this context tracks no
        /// entities for SaveChanges to write.
        /// </summary>
        public static void ChangeBrandActivationStatus(bool Status, int BrandId)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                if (Status)
                {
                    _dbSTP.ExecuteStoreCommand("update dbo.BrandMaster set Active=1 where BrandId='" + BrandId.ToString() + "'");
                }
                else
                {
                    _dbSTP.ExecuteStoreCommand("update dbo.BrandMaster set Active=0 where BrandId='" + BrandId.ToString() + "'");
                }
                _dbSTP.SaveChanges();
            }
        }

        public static string UploadImage(IFormFile file)
        {
            MemoryStream ms = new MemoryStream();
            file.CopyTo(ms);
            byte[] fileBytes = ms.GetBuffer();
            string fileName = null;

            Image imageSize = System.Drawing.Image.FromStream(new MemoryStream(fileBytes), true, true);
            // The name is the upload's base name, "_", the current ticks and the checked
            // extension, for example logo_<ticks>.png.
            fileName = Path.GetFileNameWithoutExtension(file.FileName) + "_" + DateTime.Now.Ticks.ToString() + ImageExtension(imageSize, file.FileName);

            int orgImgWIdth = imageSize.Width;
            int orgImgHeight = imageSize.Height;

            int width = 90;

            if (orgImgWIdth < 90)
            {
                width = orgImgWIdth;
            }

            // Height keeps the aspect ratio with integer division: a 120x80 original gives
            // 90*80/120 = 60.
            int height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);
            string path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Small".Replace("~", "").Replace(@"/", @"\") + @"\" + fileName;
            // The raw bytes are written first and then replaced by the resized image saved to the
            // same path.
            using (System.IO.FileStream fs = System.IO.File.Create(path))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(path);

            //Medium
            width = 250;
            if (orgImgWIdth < 250)
            {
                width = orgImgWIdth;
            }

            // The 120x80 example is narrower than 250, so its Medium and Large copies stay at
            // 120x80.
            height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);

            string destinationPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Medium".Replace("~", "").Replace(@"/", @"\") + @"\" + fileName;
            using (System.IO.FileStream fs1 = System.IO.File.Create(destinationPath))
            {
                file.CopyTo(fs1);
                fs1.Flush();
            }
            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(destinationPath);

            width = 450;

            if (orgImgWIdth < 450)
            {
                width = orgImgWIdth;
            }
            height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);
            string destinationPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Large".Replace("~", "").Replace(@"/", @"\") + @"\" + fileName;
            using (System.IO.FileStream fs3 = System.IO.File.Create(destinationPath1))
            {
                file.CopyTo(fs3);
                fs3.Flush();
            }

            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(destinationPath1);
            // Returns only the file name, which is shared by the three CompanyLogo folders.
            return fileName;
        }

        /// <summary>
        /// Applies the same rule as the branch helper: keep the uploaded extension if the image's
        /// decoder lists it, otherwise use the decoder's first extension, and throw
        /// ArgumentException when no decoder matches.
        /// </summary>
        private static string ImageExtension(Image image, string uploadedName)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageDecoders().FirstOrDefault(c => c.FormatID == image.RawFormat.Guid);
            if (codec == null || string.IsNullOrEmpty(codec.FilenameExtension))
            {
                throw new ArgumentException("Unsupported image format.");
            }
            string[] extensions = codec.FilenameExtension.Split(';').Select(e => e.Trim().TrimStart('*').ToLowerInvariant()).ToArray();
            string extension = Path.GetExtension(uploadedName);
            if (!string.IsNullOrEmpty(extension) && extensions.Contains(extension.ToLowerInvariant()))
            {
                return extension;
            }
            return extensions[0];
        }

        public static BrandMaster lstBrandName(string BrandName)
        {
            BrandMaster objBrandMaster = new BrandMaster();
            using (STPEntities _dbSTP = new STPEntities())
            {

                // Case-insensitive exact name match. FirstOrDefault replaces the new BrandMaster
                // created above, so the result is null when no brand matches.
                objBrandMaster = _dbSTP.BrandMaster.Where(x => x.BrandName.ToLower() == BrandName.ToLower()).FirstOrDefault();

            }
            return objBrandMaster;
        }

        public static string FatchBrandNamebyId(int BrandID)
        {
            string BrandName = "";
            using (STPEntities _dbSTP = new STPEntities())
            {

                // FirstOrDefault yields null for an unknown id, and reading BrandName then throws.
                // The initial empty string is therefore never returned.
                BrandName = _dbSTP.BrandMaster.Where(x => x.BrandId == BrandID).FirstOrDefault().BrandName;

            }
            return BrandName;
        }
        public static BrandMaster FetchBrandByDomainName(string DomainName, string BrandingType)
        {
            BrandMaster objBrandMaster = new BrandMaster();
            using (STPEntities _dbSTP = new STPEntities())
            {
                // Matches the domain case-insensitively and the branding type exactly, and
                // considers active brands only. It returns null when none fits, since the new
                // BrandMaster above is overwritten.
                objBrandMaster = _dbSTP.BrandMaster.Where(x => x.DomainName.ToLower() == DomainName.ToLower() && x.BrandingType == BrandingType && x.Active == true).FirstOrDefault();
            }
            return objBrandMaster;
        }
    }
}
