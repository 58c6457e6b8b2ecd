/*
 * Provides Entity Framework data access for the VisaDocumentCategory table. It covers paged grid
 * data, single and full fetches, dropdown items, insert, update, hard delete, duplicate checks, an
 * activation toggle and lookups by name. Each method opens and disposes its own STPEntities
 * context, so returned entities are not tracked by any live context. Insert and Update stamp audit
 * fields from the current HTTP user and client IP. Listing for dropdowns filters on the IsActive
 * and IsDeleted flags, while Delete removes the row outright.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System.Linq.Expressions;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR.Visa
{
    public static class VisaDocumentCategoryBL
    {
        /// <summary>
        /// Fetch VisaDocumentCategory for grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (STPEntities entities = new STPEntities())
            {
                int total;
                // GridCommonSettings applies the grid's settings to the query and reports the
                // unfiltered-by-page total through the out parameter. The page count is the
                // ceiling of total over PageSize, so 45 rows with PageSize 20 gives 3.
                var v = entities.VisaDocumentCategory.AsQueryable().GridCommonSettings(grid, out total);
                return new JsonResult(
                new
                {
                    page = (int)Math.Ceiling((double)total / (double)grid.PageSize),
                    page_index = grid.PageIndex,
                    record_count = total,
                    data = v.Select(host => new
                    {
                        host.Id,
                        host.DocumentName,
                        host.GenericDocumentId,
                        host.DocumentSequence,
                        host.DocumentType,
                        host.IsActive,
                        host.IsDeleted,
                        host.CreatedBy,
                        host.CreatedOn,
                        host.ModifiedBy,
                        host.ModifiedOn,
                        host.CreatedIPAddress,
                        host.ModifiedIPAddress

                    }).ToArray()
                });
            }
        }

        /// <summary>
        /// Fetch VisaDocumentCategory By Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static VisaDocumentCategory FetchById(int Id)
        {
            using (STPEntities entities = new STPEntities())
            {
                // SingleOrDefault returns null when no row matches and throws if more than one row
                // shares the Id.
                VisaDocumentCategory vsty = entities.VisaDocumentCategory.Where(c => c.Id == Id).SingleOrDefault();
                return vsty;
            }
        }

        /// <summary>
        /// Fetch All VisaDocumentCategory
        /// </summary>
        /// <returns></returns>
        public static List<VisaDocumentCategory> FetchAll()
        {
            using (STPEntities entities = new STPEntities())
            {
                // Returns every row, including inactive and soft-deleted ones.
                List<VisaDocumentCategory> VisaDocumentCategory = entities.VisaDocumentCategory.ToList();
                return VisaDocumentCategory;
            }
        }

        /// <summary>
        /// Get VisaDocumentCategory for drop down
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<SelectListItem> GetCategoryList(int? id = null)
        {
            using (STPEntities _dbcontext = new STPEntities())
            {
                // IsDeleted != true also keeps rows whose flag is null. When id is given, the
                // result holds at most that one row, and it is empty if the row is inactive.
                var query = _dbcontext.VisaDocumentCategory.Where(x => x.IsActive == true && x.IsDeleted != true);
                if (id != null)
                { query = query.Where(x => x.Id == id.Value); }
                return query.Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.DocumentName }).ToList();
            }
        }

        /// <summary>
        /// Inserts VisaDocumentCategory 
        /// </summary>
        /// <param name="obj_VisaDocumentCategory"></param>
        public static void Insert(VisaDocumentCategory obj_VisaDocumentCategory)
        {

            try
            {

                // The audit stamps need a current HTTP context with a user identity.
                obj_VisaDocumentCategory.CreatedOn = DateTime.Now;
                obj_VisaDocumentCategory.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                obj_VisaDocumentCategory.CreatedIPAddress = Utility.GetClientIPAddress();
                using (STPEntities entities = new STPEntities())
                {
                    entities.VisaDocumentCategory.Add(obj_VisaDocumentCategory);
                    entities.SaveChanges();
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Update VisaDocumentCategory 
        /// </summary>
        /// <param name="objVisaDocumentCategory"></param>
        public static void Update(VisaDocumentCategory objVisaDocumentCategory)
        {
            using (STPEntities entities = new STPEntities())
            {
                // FetchById loads the row in its own context, and Attach then makes this context
                // track it so the assignments below are saved. If no row has the Id, null reaches
                // Attach, which rejects it.
                VisaDocumentCategory _objVisaDocumentCategory = FetchById(objVisaDocumentCategory.Id);
                entities.VisaDocumentCategory.Attach(_objVisaDocumentCategory);
                _objVisaDocumentCategory.DocumentName = objVisaDocumentCategory.DocumentName;
                _objVisaDocumentCategory.GenericDocumentId = objVisaDocumentCategory.GenericDocumentId;
                _objVisaDocumentCategory.DocumentSequence = objVisaDocumentCategory.DocumentSequence;
                _objVisaDocumentCategory.DocumentType = objVisaDocumentCategory.DocumentType;
                _objVisaDocumentCategory.IsActive = objVisaDocumentCategory.IsActive;
                _objVisaDocumentCategory.IsDeleted = objVisaDocumentCategory.IsDeleted;
                _objVisaDocumentCategory.ModifiedOn = System.DateTime.Now;
                _objVisaDocumentCategory.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                _objVisaDocumentCategory.ModifiedIPAddress = Utility.GetClientIPAddress();
                // SampleAttachment and IsOnlyAllowPDF are copied here too, so every editable
                // column is overwritten from the incoming object.
                _objVisaDocumentCategory.DocumentSequence = objVisaDocumentCategory.DocumentSequence;
                _objVisaDocumentCategory.SampleAttachment = objVisaDocumentCategory.SampleAttachment;
                _objVisaDocumentCategory.IsOnlyAllowPDF = objVisaDocumentCategory.IsOnlyAllowPDF;
                // Update marks the entity as modified, so all its columns are written by
                // SaveChanges.
                entities.VisaDocumentCategory.Update(_objVisaDocumentCategory);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Delete VisaDocumentCategory 
        /// </summary>
        /// <param name="Id"></param>
        public static void Delete(int Id)
        {
            try
            {
                using (STPEntities entities = new STPEntities())
                {
                    // An unknown Id returns silently. An existing row is physically removed, not
                    // flagged as deleted.
                    VisaDocumentCategory objVisaDocumentCategory = entities.VisaDocumentCategory.FirstOrDefault(x => x.Id == Id);
                    if (objVisaDocumentCategory == null)
                    { return; }
                    entities.VisaDocumentCategory.Remove(objVisaDocumentCategory);
                    entities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the Id, and then rethrown with its original stack by
                // the bare throw.
                Log.Error($"Error in Delete VisaDocumentCategory: {Id} VisaDocumentCategoryBL", ex);
                throw;
            }
        }

        /// <summary>
        /// check DocumentType
        /// </summary>
        /// <param name="DocumentType"></param>
        /// <param name="excludeId"></param>
        public static bool CheckIfDocumentTypeExists(string DocumentType, int excludeId = 0)
        {
            using (STPEntities entities = new STPEntities())
            {
                // Any casing or padding of "EXTRA" reports no duplicate, which allows several
                // EXTRA categories to exist.
                if (DocumentType.ToUpper().Trim() == "EXTRA") { return false; }
                // The comparison ignores case and surrounding spaces and skips soft-deleted rows.
                // excludeId lets an edit ignore the row being edited.
                return entities.VisaDocumentCategory.Any(x => x.DocumentType.ToUpper().Trim() == DocumentType.ToUpper().Trim() && x.IsDeleted != true && x.Id != excludeId);
            }
        }

        /// <summary>
        /// check DocumentType and DocumentName combination
        /// </summary>
        /// <param name="DocumentType"></param>
        /// <param name="DocumentName"></param>
        /// <param name="excludeId"></param>
        public static bool CheckIfDocumentcombinationExists(string DocumentType, string DocumentName, int excludeId = 0)
        {
            using (STPEntities entities = new STPEntities())
            {
                // Same rules as the type check, but both type and name must match the same
                // non-deleted row for it to count as a duplicate.
                return entities.VisaDocumentCategory.Any(x => x.DocumentType.ToUpper().Trim() == DocumentType.ToUpper().Trim() && x.DocumentName.ToUpper().Trim() == DocumentName.ToUpper().Trim() && x.IsDeleted != true && x.Id != excludeId);
            }
        }

        /// <summary>
        /// Change VisaDocumentCategory Status
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="Id"></param>
        public static void ChangeVisaDocumentCategoryActivationStatus(bool Status, int Id)
        {
            using (STPEntities stpEntities = new STPEntities())
            {
                // Status true writes IsActive=1 and false writes IsActive=0 for the given Id,
                // bypassing entity tracking.
                if (Status)
                {
                    stpEntities.ExecuteStoreCommand("update dbo.VisaDocumentCategory set IsActive=1 where Id='" + Id + "'");
                }
                else
                {
                    stpEntities.ExecuteStoreCommand("update dbo.VisaDocumentCategory set IsActive=0 where Id='" + Id + "'");
                }
                stpEntities.SaveChanges();
            }
        }

        /// <summary>
        /// fetch VisaDocumentCategory By Name
        /// </summary>
        /// <param name="DocCategoryName"></param>
        public static VisaDocumentCategory FetchDocumentCategoryByName(string DocCategoryName)
        {
            using (STPEntities entities = new STPEntities())
            {
                // Matches the name ignoring case only, not spaces, and returns the first match or
                // null.
                VisaDocumentCategory VDC = entities.VisaDocumentCategory.FirstOrDefault(x => x.DocumentName.ToUpper() == DocCategoryName.ToUpper());
                return VDC;
            }
        }


        /// <summary>
        /// Returns the matching category's Id, or 0 when no name matches.
        /// </summary>
        public static int FetchVisaDocumentCategoryidByDocname(string DocumentName)
        {
            using (STPEntities entities = new STPEntities())
            {
                // Uses the same case-insensitive name comparison as FetchDocumentCategoryByName.
                VisaDocumentCategory VDC = entities.VisaDocumentCategory.FirstOrDefault(x => x.DocumentName.ToUpper() == DocumentName.ToUpper());
                if (VDC != null)
                { return VDC.Id; }
                else
                { return 0; }
            }
        }


    }
}
