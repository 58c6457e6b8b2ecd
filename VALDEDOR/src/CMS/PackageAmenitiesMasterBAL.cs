/*
 * Reads and writes package amenity records through the STPEntities context. Each method opens its
 * own short-lived context and materializes results with ToList or SaveChanges before that context
 * is disposed. Edit depends on FetchById, which loads the current row in a separate context before
 * it is attached for update. FetchGridData pages the Vw_Package_Amenities view into a JSON shape
 * for a grid. The two upload helpers save an uploaded icon to disk and return the file name they
 * generated.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using ZentaVik;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using TalviNex;
using MELTAFEN.Models;

namespace VALDEDOR.CMS
{
    /// <summary>
    /// Every method is self-contained, and the class keeps no state between calls, so instances can
    /// be created freely.
    /// </summary>
    public class PackageAmenitiesMasterBAL
    {

        /// <summary>
        /// Filters only by LanguageId. The list is built before the using block disposes the
        /// context, so callers receive detached entities.
        /// </summary>
        public List<Cms_Package_Amenities_Master> SelectAll(int LanguageId)
        {
            using (STPEntities db = new STPEntities())
            {
                var result = db.Cms_Package_Amenities_Master.Where(m => m.LanguageId == LanguageId).ToList();
                return result;
            }
        }

        /// <summary>
        /// Runs the same query as SelectAll but logs any failure with the LanguageId and rethrows
        /// it unchanged.
        /// </summary>
        public List<Cms_Package_Amenities_Master> SelectAllAmenities(int LanguageId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    var result = db.Cms_Package_Amenities_Master.Where(m => m.LanguageId == LanguageId).ToList();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectAllAmenities() LanguageId: {LanguageId} CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the same language-filtered query again, with its own log message before the
        /// rethrow.
        /// </summary>
        public List<Cms_Package_Amenities_Master> SelectAllPackageAmenities(int LanguageId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    var result = db.Cms_Package_Amenities_Master.Where(m => m.LanguageId == LanguageId).ToList();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in SelectAllPackageAmenities() LanguageId: {LanguageId} CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }
        }


        /// <summary>
        /// SingleOrDefault returns null when no row has this PAMId and throws when more than one
        /// does. The returned entity belongs to a context that is already disposed.
        /// </summary>
        public static Cms_Package_Amenities_Master FetchById(int PAMId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    Cms_Package_Amenities_Master result = db.Cms_Package_Amenities_Master.Where(c => c.PAMId == PAMId).SingleOrDefault();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById() PAMId: {PAMId} CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns only languages with Published set to true, in ascending LanguageId order.
        /// </summary>
        public List<Language> FetchLanguage()
        {
            using (STPEntities db = new STPEntities())
            {
                List<Language> result = db.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
                return result;
            }
        }

        /// <summary>
        /// Inserts the entity as given, with nothing copied or validated, and commits it in one
        /// SaveChanges.
        /// </summary>
        public void Add(Cms_Package_Amenities_Master objCms_Package_Amenities_Master)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.Cms_Package_Amenities_Master.Add(objCms_Package_Amenities_Master);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Title and LanguageId are always overwritten. SmallIcon and LargeIcon are replaced only
        /// when non-null, so an edit without a new upload keeps the stored file names.
        /// </summary>
        public void Edit(Cms_Package_Amenities_Master objCms_Package_Amenities_Master)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // FetchById uses its own context, so the row it loads is not tracked by db
                    // until it is attached on the next line.
                    var result = FetchById(objCms_Package_Amenities_Master.PAMId);
                    db.Cms_Package_Amenities_Master.Attach(result);
                    result.Title = objCms_Package_Amenities_Master.Title;
                    result.LanguageId = objCms_Package_Amenities_Master.LanguageId;
                    if (objCms_Package_Amenities_Master.SmallIcon != null)
                    {
                        result.SmallIcon = objCms_Package_Amenities_Master.SmallIcon;
                    }
                    if (objCms_Package_Amenities_Master.LargeIcon != null)
                    {
                        result.LargeIcon = objCms_Package_Amenities_Master.LargeIcon;
                    }

                    // Update marks the whole entity as modified, so SaveChanges writes every
                    // column, not just the ones changed above.
                    db.Cms_Package_Amenities_Master.Update(result);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }
        }
        public void Delete(int PAMId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Single throws when no row or more than one row matches. That exception goes
                    // to the catch below, which logs it and rethrows.
                    var result = db.Cms_Package_Amenities_Master.Single(c => c.PAMId == PAMId);
                    db.Cms_Package_Amenities_Master.Remove(result);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete() PAMId: {PAMId} CMS.PackageAmenitiesMasterBAL", ex);
                throw;
            }

        }
        public JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                int total_count = 0;
                // GridCommonSettings applies the grid's settings to the view and reports the
                // unpaged match count through total_count.
                var Prod = db.Vw_Package_Amenities.AsQueryable().GridCommonSettings(grid, out total_count);

                // The page count rounds up. For example, 23 records with PageSize 10 gives 2.3,
                // which becomes 3.
                var count = (int)Math.Ceiling((double)total_count / grid.PageSize);
                // In the row projection, LanguageIds 1 to 5 map to fixed names, and any other id
                // is shown as Kurdish.
                var result = new
                {

                    total = count,
                    page = grid.PageIndex,
                    records = total_count,
                    rows = Prod.Select(host =>

                     new
                     {
                         id = host.PAMId,
                         LanguageId = host.LanguageId,
                         LanguageName = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish",
                         Title = host.Title,
                         SmallIcon = host.SmallIcon,
                         LargeIcon = host.LargeIcon
                     }).ToArray()
                };
                // The object carries total pages, the current page, the record count and the rows
                // array, in the field names the grid reads.
                return new JsonResult(result);
            }
        }
        /// <summary>
        /// Returns every amenity row across all languages, with no filter.
        /// </summary>
        public List<Cms_Package_Amenities_Master> FetchAllPages()
        {
            using (STPEntities db = new STPEntities())
            {
                List<Cms_Package_Amenities_Master> result = db.Cms_Package_Amenities_Master.ToList();
                return result;
            }
        }

        /// <summary>
        /// The stored name is the current tick count plus the uploaded file's extension, so only
        /// the extension of the client's name is kept.
        /// </summary>
        public static string UploadImage(IFormFile file)
        {
            MemoryStream memoryStream = new MemoryStream();
            string fileName = null;

            string fileExtension = Path.GetExtension(file.FileName);
            fileName = DateTime.Now.Ticks.ToString() + fileExtension;

            // The relative folder has its forward slashes turned into backslashes and is appended
            // directly to ContentRootPath, so the Small folder must already exist.
            using (FileStream fs = File.Create(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + ("wwwroot" + "/Uploads/CMS_Image/PackageAmenitiesMaster/Small/").Replace("~", "").Replace("/", "\\") + fileName))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            // Returns only the generated file name, not the full path.
            return fileName;
        }

        /// <summary>
        /// Works the same way as UploadImage but writes into the Large folder.
        /// </summary>
        public static string UploadHeaderImage(IFormFile file)
        {
            MemoryStream memoryStream = new MemoryStream();
            string fileName = null;

            string fileExtension = Path.GetExtension(file.FileName);
            fileName = DateTime.Now.Ticks.ToString() + fileExtension;

            using (FileStream fs = File.Create(HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + ("wwwroot" + "/Uploads/CMS_Image/PackageAmenitiesMaster/Large/").Replace("~", "").Replace("/", "\\") + fileName))
            {
                file.CopyTo(fs);
                fs.Flush();
            }
            return fileName;
        }
    }
}
