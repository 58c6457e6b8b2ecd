/*
 * Reads and maintains branch records in the STPEntities store and builds resized logo files for a
 * branch. Each data method opens its own short-lived STPEntities context inside a using block, so
 * the entities it returns are detached once it ends. EditBranch and Delete rely on this: they load
 * a row through FetchById and then attach it to a fresh context before saving. Failure handling
 * differs by method. Some log and rethrow, some log or silently swallow the error and return a
 * default such as 0 or an empty string, and some do not catch at all. UploadImage writes Small,
 * Medium and Large copies under wwwroot and returns the generated file name for the caller to
 * store.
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
    /// <summary>
    /// Holds no fields, so each call works only from its arguments, the database and, for the
    /// printer lookup, the current HTTP session.
    /// </summary>
    public static class BranchMasterBL
    {

        #region "Public Method"


        /// <summary>
        /// FetchAll function
        /// </summary>
        public static List<BranchMaster> FetchAll()
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {

                    // Ordering by BranchName happens in the query before ToList, so the list comes
                    // back alphabetical. An empty table gives an empty list.
                    return _dbSTP.BranchMaster.OrderBy(t => t.BranchName).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll() BranchMasterBAL", ex);
                // Uses a bare throw after logging, so the caller still receives the original
                // exception with its stack trace.
                throw;
            }
        }
        /// <summary>
        /// Returns the first branch whose Pcc equals the argument, or null when none matches. No
        /// ordering is applied, so with duplicate PCC values the database decides which row comes
        /// back. There is no try/catch, so query errors reach the caller unlogged.
        /// </summary>
        public static BranchMaster FetchBranchByPCC(string PCC)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                return _dbSTP.BranchMaster.Where(c => c.Pcc == PCC).FirstOrDefault();
            }
        }

        /// <summary>
        /// FetchBranchPrinterNo function
        /// </summary>
        public static string FetchBranchPrinterNo()
        {
            // Starts empty so that the catch path returns an empty string when no branch could be
            // resolved.
            string PrinterNumber = "";
            try
            {

                // Fallback used when neither session key holds a value; the printer number then
                // comes from this newly constructed, unsaved BranchMaster.
                BranchMaster objbranch = new BranchMaster();
                // Checks the corporate user id first: the session string is parsed with
                // Convert.ToInt32 and passed to CorporateBL.FetchCorporateBranchById, and the
                // Branch of the result becomes the source. A non-numeric value throws
                // FormatException, which the catch turns into an empty result.
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.ADV_AdvUserID.ToString()) != null)
                {
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.ADV_AdvUserID.ToString()).ToString() != "")
                    {
                        objbranch = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.ADV_AdvUserID.ToString()))).Branch;
                    }
                }
                // Checked after the corporate key, so when both session keys are set the
                // sub-agent's branch overwrites the corporate one.
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.AgySubAgentId.ToString()) != null)
                {
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.AgySubAgentId.ToString()).ToString() != "")
                    {
                        objbranch = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.AgySubAgentId.ToString()))).Branch;
                    }
                }
                // If the looked-up record's Branch is null, reading PrinterNo throws. The catch
                // below logs this and returns the empty string.
                PrinterNumber = objbranch.PrinterNo;
                return PrinterNumber;
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchBranchPrinterNo() BranchMasterBAL", ex);
                return PrinterNumber;
            }
        }

        /// <summary>
        /// FetchById function
        /// </summary>
        public static BranchMaster FetchById(int BranchId)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {

                    // SingleOrDefault gives null when no row has this id and throws when more than
                    // one does. That exception is logged and rethrown.
                    return _dbSTP.BranchMaster.Where(t => t.BranchId == BranchId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById() BranchId: " + BranchId + " BranchMasterBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// FatchBranchIDByName function
        /// </summary>
        public static int FatchBranchIDByName(string Branch)
        {
            int BranchId = 0;
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {

                    // Both sides are lower-cased, so a stored "Head Office" matches "head office".
                    // FirstOrDefault over the projected int yields 0 when no branch has the name.
                    BranchId = _dbSTP.BranchMaster.Where(x => x.BranchName.ToLower() == Branch.ToLower()).Select(x => x.BranchId).FirstOrDefault();
                    return BranchId;
                }
            }
            catch (Exception ex)
            {
                // Logged but not rethrown, so callers receive 0 both for an unknown name and for a
                // failed query.
                Log.Error("Error in FatchBranchIDByName() Branch: " + Branch + " BranchMasterBAL", ex);
            }
            
            return BranchId;
        }
        /// <summary>
        /// FatchBranchIDByBackOfficeid function
        /// </summary>
        public static int FatchBranchIDByBackOfficeid(string BackOfficeBranchCode)
        {
            int BranchId = 0;
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    // Exact match on BackOfficeBranchCode; FirstOrDefault over the projected id
                    // gives 0 when no branch has the code.
                    BranchId = _dbSTP.BranchMaster.Where(x => x.BackOfficeBranchCode == BackOfficeBranchCode).Select(x => x.BranchId).FirstOrDefault();
                    return BranchId;
                }
            }
            catch(Exception)
            {

            }
            // Reached only after an exception, which is discarded without logging, so 0 here looks
            // the same as "not found".
            return BranchId;

        }
        /// <summary>
        /// FetchListById function
        /// </summary>
        public static List<BranchMaster> FetchListById(int BranchId)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {

                    // Returns a list rather than a single entity: empty for an unknown id, and no
                    // exception when several rows share the id.
                    return _dbSTP.BranchMaster.Where(t => t.BranchId == BranchId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchListById() BranchId: " + BranchId + " BranchMasterBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// FetchGridData function
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities _dbSTP = new STPEntities())
            {
                int totalRecords;
                // The query is ordered by BranchName before it goes to GridCommonSettings with the
                // grid settings. The totalRecords value that call reports drives the page count
                // below.
                var _objBrandMst = _dbSTP.BranchMaster.AsQueryable().OrderBy(c => c.BranchName).GridCommonSettings(grid, out totalRecords);
                // Rounds up so that a partial last page still counts. For example, 45 records at
                // PageSize 20 give 45/20 = 2.25, which becomes 3 pages, and 0 records give 0
                // pages.
                var pageCount = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize);
                return new JsonResult(new
                {
                    Total = pageCount,
                    Page = grid.PageIndex,
                    Records = totalRecords,
                    Rows = (from host in _objBrandMst
                            select new
                            {
                                // The key is exposed to the grid as id. ToArray runs the
                                // projection while the context is still open, which is needed
                                // because the JsonResult is serialized only after this method
                                // returns and the context is disposed.
                                id = host.BranchId,
                                host.BranchName,
                                host.Pcc,
                                host.QueueNo,
                                host.CategoryNo,
                                host.Amadeus_OfficeId,
                                host.EmailId,
                                host.PrinterNo
                            }).ToArray()
                });
            }
        }

        /// <summary>
        /// FetchPrintNoByPCC function
        /// </summary>
        public static string FetchPrintNoByPCC(string PCC)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {

                    // FirstOrDefault yields null when no branch has the PCC, so reading PrinterNo
                    // then throws. That exception is logged and rethrown to the caller.
                    return _dbSTP.BranchMaster.Where(t => t.Pcc == PCC).FirstOrDefault().PrinterNo;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchPrintNoByPCC() PCC: " + PCC + " BranchMasterBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Add function
        /// </summary>
        public static void Add(BranchMaster objBranchMaster)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    // The caller's object is added as a new row and saved in the same context.
                    // After SaveChanges, any store-generated key is set on that object.
                    _dbSTP.BranchMaster.Add(objBranchMaster);
                    _dbSTP.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add() BranchMasterBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edit function
        /// </summary>
        public static void EditBranch(BranchMaster objBranchMst)
        {
            try
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    // FetchById loads through its own already-disposed context, so the entity
                    // arrives detached and must be attached before changes are tracked. An unknown
                    // id gives null, and Attach then throws; the exception is logged and rethrown.
                    var _objBranchMaster = FetchById(objBranchMst.BranchId);

                    _dbSTP.BranchMaster.Attach(_objBranchMaster);

                    // Copies each editable column from the input onto the loaded row. BranchId is
                    // not copied, and any column missing from this list keeps its stored value.
                    _objBranchMaster.BranchName = objBranchMst.BranchName;
                    _objBranchMaster.Pcc = objBranchMst.Pcc;
                    _objBranchMaster.TravelportPcc = objBranchMst.TravelportPcc;
                    _objBranchMaster.QueueNo = objBranchMst.QueueNo;
                    _objBranchMaster.TravelportQueueNo = objBranchMst.TravelportQueueNo;
                    _objBranchMaster.AmadeusQueueNo = objBranchMst.AmadeusQueueNo;
                    _objBranchMaster.CategoryNo = objBranchMst.CategoryNo;
                    _objBranchMaster.PrinterNo = objBranchMst.PrinterNo;
                    _objBranchMaster.Countrycode = objBranchMst.Countrycode;
                    _objBranchMaster.EmailId = objBranchMst.EmailId;
                    _objBranchMaster.FollowupEmail = objBranchMst.FollowupEmail;
                    _objBranchMaster.Amadeus_OfficeId = objBranchMst.Amadeus_OfficeId;
                    _objBranchMaster.BackOfficeBranchCode = objBranchMst.BackOfficeBranchCode;
                    _objBranchMaster.BranchAddress = objBranchMst.BranchAddress;
                    _objBranchMaster.WhatsAppNo = objBranchMst.WhatsAppNo;
                    _objBranchMaster.ContactNo = objBranchMst.ContactNo;
                    _objBranchMaster.Logo = objBranchMst.Logo;
                    _objBranchMaster.VCCApproverLevel1 = objBranchMst.VCCApproverLevel1;
                    _objBranchMaster.VCCApproverLevel2 = objBranchMst.VCCApproverLevel2;
                    _objBranchMaster.CRApproverLevel1 = objBranchMst.CRApproverLevel1;
                    _objBranchMaster.CRApproverLevel2 = objBranchMst.CRApproverLevel2;
                    _objBranchMaster.FlightSupplierOverrideEmail = objBranchMst.FlightSupplierOverrideEmail;
                    _objBranchMaster.HotelSupplierOverrideEmail = objBranchMst.HotelSupplierOverrideEmail;
                    _objBranchMaster.InsuranceSupplierOverrideEmail = objBranchMst.InsuranceSupplierOverrideEmail;
                    _objBranchMaster.WABANumbar = objBranchMst.WABANumbar;

                    // Update marks the whole entity as modified, so every mapped column is
                    // written, not only the ones whose values changed.
                    _dbSTP.BranchMaster.Update(_objBranchMaster);
                    _dbSTP.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in EditBranch() BranchMasterBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Branchimg only chooses the tag in the file name: non-null gives "_Eng" and null gives
        /// "_Arb". The image bytes always come from file.
        /// </summary>
        public static string UploadImage(IFormFile file, IFormFile Branchimg)
        {
            MemoryStream ms = new MemoryStream();
            file.CopyTo(ms);
            byte[] fileBytes = ms.GetBuffer();
            string fileName = null;

            // Decodes the upload once to get its real format, for the extension check, and its
            // original width and height. Each resize step below decodes a fresh Image from the
            // same buffered bytes.
            Image imageSize = System.Drawing.Image.FromStream(new MemoryStream(fileBytes), true, true);
            string extension = ImageExtension(imageSize, file.FileName);

            if (Branchimg != null)
            {
                // Appending the current ticks keeps names distinct between uploads, so logo.png
                // becomes logo_Eng<ticks>.png with the extension chosen by ImageExtension.
                fileName = Path.GetFileNameWithoutExtension(file.FileName) + "_Eng" + DateTime.Now.Ticks.ToString() + extension;
            }
            else
            {
                fileName = Path.GetFileNameWithoutExtension(file.FileName) + "_Arb" + DateTime.Now.Ticks.ToString() + extension;
            }

            int orgImgWIdth = imageSize.Width;
            int orgImgHeight = imageSize.Height;

            // The Small copy targets 90 px wide and is never enlarged: a narrower original keeps
            // its own width.
            int width = 90;

            if (orgImgWIdth < 90)
            {
                width = orgImgWIdth;
            }

            // Keeps the aspect ratio using integer division. A 300x200 original gives width 90 and
            // height 90*200/300 = 60. Convert.ToInt16 throws OverflowException when the result
            // exceeds 32767.
            int height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);
            // Joins the content root, "wwwroot" and the folder path with slashes turned into
            // backslashes, then the generated file name.
            string path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Small".Replace("~", "").Replace(@"/", @"\") + @"\" + fileName;
            // The raw upload is written to the path first and is then replaced by the resized
            // image, which is saved to the same path.
            using (System.IO.FileStream fs = System.IO.File.Create(path))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(path);

            //Medium
            width = 250;
            // Medium repeats the steps with a 250 px cap. The 300x200 example gives 250 wide and
            // 250*200/300 = 166 high after truncation.
            if (orgImgWIdth < 250)
            {
                width = orgImgWIdth;
            }

            height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);

            string destinationPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Medium".Replace("~", "").Replace(@"/", @"\") + "\\" + fileName;
            using (System.IO.FileStream fs1 = System.IO.File.Create(destinationPath))
            {
                file.CopyTo(fs1);
                fs1.Flush();
            }
            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(destinationPath);
  
            width = 450;

            // Large uses a 450 px cap, so the 300x200 example stays at its original 300x200.
            if (orgImgWIdth < 450)
            {
                width = orgImgWIdth;
            }
            height = Convert.ToInt16((width * orgImgHeight) / orgImgWIdth);
            string destinationPath1 = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Large".Replace("~", "").Replace(@"/", @"\") + @"\" + fileName;
            using (System.IO.FileStream fs3 = System.IO.File.Create(destinationPath1))
            {
                file.CopyTo(fs3);
                fs3.Flush();
            }

            ImageFunctions.ResizeImage(Image.FromStream(new MemoryStream(fileBytes)), width, height).Save(destinationPath1);
            // Returns only the bare file name, which is shared by the Small, Medium and Large
            // folders.
            return fileName;
        }

        /// <summary>
        /// Finds the GDI+ decoder whose FormatID matches the decoded image and keeps the uploaded
        /// extension only if that codec lists it; otherwise it returns the codec's first listed
        /// extension. A JPEG named photo.JPG keeps ".JPG", while a JPEG named photo.png gets the
        /// codec's first entry, such as ".jpg". When no decoder matches, it throws
        /// ArgumentException.
        /// </summary>
        private static string ImageExtension(Image image, string uploadedName)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageDecoders().FirstOrDefault(c => c.FormatID == image.RawFormat.Guid);
            if (codec == null || string.IsNullOrEmpty(codec.FilenameExtension))
            {
                throw new ArgumentException("Unsupported image format.");
            }
            // Turns codec patterns such as "*.PNG" into ".png" so they compare directly with the
            // lower-cased output of Path.GetExtension.
            string[] extensions = codec.FilenameExtension.Split(';').Select(e => e.Trim().TrimStart('*').ToLowerInvariant()).ToArray();
            string extension = Path.GetExtension(uploadedName);
            if (!string.IsNullOrEmpty(extension) && extensions.Contains(extension.ToLowerInvariant()))
            {
                return extension;
            }
            return extensions[0];
        }
        /// <summary>
        /// Delete function
        /// </summary>
        public static void Delete(int BranchId)
        {
            // Loads the row through FetchById and attaches it to a new context, because the loaded
            // entity is detached. An unknown id does nothing.
            var objBrdMst = FetchById(BranchId);
            if (objBrdMst != null)
            {
                using (STPEntities _dbSTP = new STPEntities())
                {
                    _dbSTP.BranchMaster.Attach(objBrdMst);
                    _dbSTP.BranchMaster.Remove(objBrdMst);
                    _dbSTP.SaveChanges();
                }
            }
        }
        #endregion
    }
}
