/*
 * Reads and maintains visa document type rules in VisaDocumentTypeMaster. Each method opens its
 * own short-lived STPEntities context, so no entity or context is shared between calls. Inserts
 * and updates stamp the creator or modifier, the time and the client IP from the current HTTP user
 * before saving. Activation changes go straight to the table as SQL. A second group of methods
 * supports a document type report: it adds a log row keyed by a GUID, runs the report procedure
 * with a GUID and creator, records the run's outcome on the log, reads results by GUID and
 * creator, and clears or reads the current user's finished logs.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace VALDEDOR.Visa
{
    public static class VisaDocumentTypeBL
    {
        #region Common

        /// <summary>
        /// Gets the grid data.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (var stpUow = new STPEntities())
            {
                int totalRecords;
                // Runs the list procedure and blocks on Result, then loads every row into memory
                // before the grid's settings are applied to that list. GridCommonSettings also
                // reports the total count through totalRecords, which the page arithmetic below
                // uses.
                var list = stpUow.Procedures.sp_FetchVisaDocumentTypeListAsync(null).Result.ToList().AsQueryable().GridCommonSettings(grid, out
                totalRecords);
                // TotalPages rounds up, so 45 records at a PageSize of 20 give ceil(2.25) = 3
                // pages. The projection keeps only the columns the grid shows.
                return new
                JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords /
                (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    Records = (from host in list
                               select new
                               {
                                   host.Id,
                                   host.DocumentCategoryId,
                                   host.DestinationCountryCode,
                                   host.VisaGroupTypeName,
                                   host.VisaGroupTypeId,
                                   host.Nationalities,
                                   host.NationalityGroupId,
                                   host.DocumentName,
                                   host.NationalityGroupName,
                                   host.FromAge,
                                   host.ToAge,
                                   host.IsActive,
                                   host.IsDeleted,
                                   host.DocumentSequence
                               }).ToArray()
                });
            }
        }

        /// <summary>
        /// Fetches the by id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static VisaDocumentTypeMaster FetchById(int Id)
        {
            using (var stpUow = new STPEntities())
            {

                // SingleOrDefault returns null when no row has this Id and throws if more than one
                // does. The context is disposed on return, so the entity comes back detached, and
                // Update relies on this when it attaches the entity to its own context.
                return stpUow.VisaDocumentTypeMaster.Where(c => c.Id == Id).
                       SingleOrDefault();
            }

        }
        /// <summary>
        /// Fetches all visa document types.
        /// </summary>
        public static List<VisaDocumentTypeMaster> FetchAll()
        {
            using (var stpUow = new STPEntities())
            {
                // Returns every row, including inactive and soft-deleted ones.
                return stpUow.VisaDocumentTypeMaster.ToList();
            }
        }

        public static List<VisaDocumentTypeMaster> FetchVisaDocumentTypeListByDestinationCountry(string DestinationCountry)
        {
            using (var stpUow = new STPEntities())
            {
                // Contains is a substring test, so an argument of "A" also matches a stored code
                // such as "AE". Only active rows whose IsDeleted is not true are returned, and a
                // null IsDeleted counts as not deleted.
                return stpUow.VisaDocumentTypeMaster.Where(x => x.DestinationCountryCode.Contains(DestinationCountry) && x.IsActive == true && x.IsDeleted != true).ToList();
            }
        }

        public static VisaDocumentTypeMaster FetchVisaDocumentTypeMasterbyDocumentId(int DocumentId)
        {
            using (var stpUow = new STPEntities())
            {
                // Matches on DocumentCategoryId, not on Id. The query has no ordering, so when
                // several rows share a category it does not fix which one is returned.
                // FetchByDocCategoryid runs the same lookup.
                return stpUow.VisaDocumentTypeMaster.Where(v=>v.DocumentCategoryId==DocumentId).
                       FirstOrDefault();
            }
        }
        public static VisaDocumentTypeMaster FetchByDocCategoryid(int id)
        {
            using (var stpUow = new STPEntities())
            {

                return stpUow.VisaDocumentTypeMaster.Where(c => c.DocumentCategoryId == id).
                       FirstOrDefault();
            }

        }

            #endregion Common

            #region Methods


            /// <summary>
            /// Inserts the specified object_ visa document type master.
            /// </summary>
        /// <param name="obj_VisaDocumentTypeMaster">The object_ visa document type master.</param>
        public static void Insert(VisaDocumentTypeMaster obj_VisaDocumentTypeMaster)
        {
            try
            {
                // The audit fields are set here, before the entity is added, and they overwrite
                // any values the caller supplied.
                obj_VisaDocumentTypeMaster.CreatedOn = DateTime.Now;
                obj_VisaDocumentTypeMaster.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj_VisaDocumentTypeMaster.CreatedIPAddress = Utility.GetClientIPAddress();
                using (var stpUow = new STPEntities())
                {
                    stpUow.VisaDocumentTypeMaster.Add(obj_VisaDocumentTypeMaster);
                    stpUow.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The new exception carries only the original message, so the original type, stack
                // trace and inner exception do not reach the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Updates the specified object visa document type.
        /// </summary>
        /// <param name="objVisaDocumentTypeMaster">The object visa document type.</param>
        public static void Update(VisaDocumentTypeMaster objVisaDocumentTypeMaster)
        {
            using (var stpUow = new STPEntities())
            {
                // The row is loaded through FetchById's own context and then attached here, so the
                // assignments below are tracked by this context.
                var itemToUpdate = FetchById(objVisaDocumentTypeMaster.Id);
                stpUow.VisaDocumentTypeMaster.Attach(itemToUpdate);
                // Only the fields copied here change. IsDeleted, DocumentSequence and the Created
                // audit fields keep their stored values.
                itemToUpdate.DocumentCategoryId = objVisaDocumentTypeMaster.DocumentCategoryId;
                itemToUpdate.DestinationCountryCode = objVisaDocumentTypeMaster.DestinationCountryCode;
                itemToUpdate.VisaGroupTypeId = objVisaDocumentTypeMaster.VisaGroupTypeId;
                itemToUpdate.NationalityGroupId = objVisaDocumentTypeMaster.NationalityGroupId;
                itemToUpdate.FromAge = objVisaDocumentTypeMaster.FromAge;
                itemToUpdate.ToAge = objVisaDocumentTypeMaster.ToAge;
                itemToUpdate.IsMandatoryBasedOnAge = objVisaDocumentTypeMaster.IsMandatoryBasedOnAge;
                itemToUpdate.IsOnlyForAdult = objVisaDocumentTypeMaster.IsOnlyForAdult;
                itemToUpdate.IsOnlyForChild = objVisaDocumentTypeMaster.IsOnlyForChild;
                itemToUpdate.IsMandatoryForAdult = objVisaDocumentTypeMaster.IsMandatoryForAdult;
                itemToUpdate.IsMandatoryForChild = objVisaDocumentTypeMaster.IsMandatoryForChild;
                itemToUpdate.IsDisplayedForB2B = objVisaDocumentTypeMaster.IsDisplayedForB2B;
                itemToUpdate.IsDisplayedForB2C = objVisaDocumentTypeMaster.IsDisplayedForB2C;
                itemToUpdate.IsActive = objVisaDocumentTypeMaster.IsActive;   
                itemToUpdate.ModifiedOn = DateTime.Now;
                itemToUpdate.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                itemToUpdate.ModifiedIPAddress = Utility.GetClientIPAddress();
                // Update marks every property as modified, so SaveChanges writes all columns, not
                // only the ones assigned above.
                stpUow.VisaDocumentTypeMaster.Update(itemToUpdate);
                stpUow.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (var stpUow = new STPEntities())
                {
                    // An unknown Id does nothing and raises no error. A found row is physically
                    // removed, not flagged through IsDeleted.
                    var itemToRemove = stpUow.VisaDocumentTypeMaster.FirstOrDefault(s => s.Id == Id);
                    if (itemToRemove != null)
                    {
                        stpUow.VisaDocumentTypeMaster.Remove(itemToRemove);
                        stpUow.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // The Id is logged, and the original exception is rethrown with its stack trace
                // intact.
                Log.Error($"Error in Delete VisaDocumentTypeMaster: {Id} VisaDocumentTypeBL", ex);
                throw;
            }
        }

        public static bool CheckIfDocumentCombinationExists(int? documentCategoryId, int? visaGroupTypeId, int? nationalityGroupId, string destinationCountryCode, int? excludeId = 0)
        {
            using (var stpUow = new STPEntities())
            {
                // A combination is a duplicate when the category, visa group and nationality group
                // are equal and the country codes match after both sides are trimmed and
                // upper-cased, so " ae" equals "AE". Soft-deleted rows are ignored. Pass the
                // edited row's Id as excludeId so the row is not compared with itself; the default
                // of 0 excludes only a row whose Id is 0.
                return stpUow.VisaDocumentTypeMaster.Any(d =>
                    d.DocumentCategoryId == documentCategoryId &&
                    d.VisaGroupTypeId == visaGroupTypeId &&
                    d.NationalityGroupId == nationalityGroupId &&
                    d.DestinationCountryCode.ToUpper().Trim() == destinationCountryCode.ToUpper().Trim() &&
                    d.IsDeleted != true &&
                    d.Id != excludeId);
            }
        }

        public static void ChangeVisaDocumentTypeActivationStatus(bool  Status, int Id)
        {
            using (var stpUow = new STPEntities())
            {
                // ExecuteSqlInterpolated sends {Id} as a SQL parameter, and the UPDATE runs
                // immediately without loading the entity. An Id with no matching row updates
                // nothing and raises no error.
                if (Status == true)
                {
                     stpUow.Database.ExecuteSqlInterpolated($"update dbo.VisaDocumentTypeMaster set IsActive=1 where Id={Id}");
                }
                else
                {
                     stpUow.Database.ExecuteSqlInterpolated($"update dbo.VisaDocumentTypeMaster set IsActive=0 where Id={Id}");
                }
                stpUow.SaveChanges();
            }
        }
        public static List<sp_GetVisaDocumentListResult> FetchVisaDocumentListBySP(string Type, string DestinationCountry, string ResidenceCountry, int? VisaGroupType, bool IsAllDocuments = false)
        {
            try
            {
                using (var stpUow = new STPEntities())
                {
                    // Any failure, including a connection or procedure error, is logged and
                    // rethrown, so callers can tell an error apart from no documents.
                    return stpUow.Procedures.sp_GetVisaDocumentListAsync(Type, DestinationCountry, ResidenceCountry, VisaGroupType, IsAllDocuments).Result.ToList();
                }
            }
            catch (Exception ex)
            {
                // Only DestinationCountry is written to the log, not the other arguments.
                Log.Error($"Error in FetchVisaDocumentListBySP: {DestinationCountry} VisaDocumentTypeBL", ex);
                throw;
            }
        }
        public static void ExecuteGenerateDocumentTypeMappingResult(Guid guid,string createdBy)
        {
            // Uses plain ADO.NET rather than the context. The STPEntities connection string is
            // read from configuration and decrypted before the connection is created.
            using (SqlConnection connection = new SqlConnection(ConnectionStringProtector.Decrypt(ConfigurationAccessor.Configurations.GetConnectionString("STPEntities"))))
            using (SqlCommand cmd = new SqlCommand("Usp_GetVisaDocumentReport", connection))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@GUID", guid);
                cmd.Parameters.AddWithValue("@CreatedBy", createdBy);
                connection.Open();
                // Runs the procedure synchronously and returns nothing; any rows it might return
                // are not read here.
                cmd.ExecuteNonQuery();
            }


        }
        public static List<DocumentTypeMappingResult> GetLastCompletedDocumentTypeReportLog(Guid GUID, string createdBy)
        {

            using (var stpUow = new STPEntities())
            {
                // Filters on the same GUID and creator pair that
                // ExecuteGenerateDocumentTypeMappingResult passes to its procedure. Despite the
                // method's name, no status filter or ordering is applied, and an empty list means
                // no rows match.
                return stpUow.DocumentTypeMappingResult.Where(c => c.GUID == GUID && c.CreatedBy == createdBy).ToList();
            }
        }
        public static async Task AddDocumentTypeReportLogsAsync(Guid GUID, string status)
        {
            using (STPEntities ctx = new STPEntities())
            {
                // StartDate and Created both get the insert time, and EndDate is left for
                // UpdateDocumentTypeReportLogsAsync to set. A null user name is stored as an empty
                // string, the same fallback the delete and read methods use, so such rows still
                // match the current user there.
                DocumentTypeReportLog objDocumentTypeReportLog = new DocumentTypeReportLog
                {
                    GUID = GUID,
                    Status = status,
                    StartDate = DateTime.Now,
                    Created = DateTime.Now,
                    CreatedBy = HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name
                };

                ctx.DocumentTypeReportLog.Add(objDocumentTypeReportLog);
                await ctx.SaveChangesAsync();
            }

        }
        public static async Task UpdateDocumentTypeReportLogsAsync(Guid GUID, string status, string errorMessage,int statuscode)
        {
            using (var ctx = new STPEntities())
            {
                // Takes the first log with this GUID. If none exists, nothing is saved and no
                // error is raised.
                var objDocumentTypeReportLog = await ctx.DocumentTypeReportLog
                    .FirstOrDefaultAsync(x => x.GUID == GUID);

                if (objDocumentTypeReportLog != null)
                {
                    // errorMessage is stored in Message whatever the status is, and EndDate
                    // records when the outcome was written.
                    objDocumentTypeReportLog.Status = status;
                    objDocumentTypeReportLog.StatusCode = statuscode;
                    objDocumentTypeReportLog.Message = errorMessage;
                    objDocumentTypeReportLog.EndDate = DateTime.Now;
                    objDocumentTypeReportLog.Updated = DateTime.Now;
                    // Uses the same empty-string fallback for a null name as the insert.
                    objDocumentTypeReportLog.UpdatedBy =HttpContextHelper.Current.User.Identity.Name == null ? "" : HttpContextHelper.Current.User.Identity.Name;

                    await ctx.SaveChangesAsync();
                }
            }

        }
        public static async Task DeleteDocumentTypeReportLogsAsync()
        {
            using (var ctx = new STPEntities())
            {

                // Null-conditional access makes a missing context or an anonymous user produce an
                // empty name instead of throwing.
                string currentUser = HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;

                // Only the current user's logs are removed. Any row whose Status is exactly "In
                // Progress" is kept, so UpdateDocumentTypeReportLogsAsync can still find it by
                // GUID.
                var toDelete = await ctx.DocumentTypeReportLog
                  .Where(x => x.CreatedBy == currentUser && x.Status != "In Progress")
                  .ToListAsync();

                if (toDelete.Any())
                {
                    ctx.DocumentTypeReportLog.RemoveRange(toDelete);
                    await ctx.SaveChangesAsync();
                }
            }

        }
        public static DocumentTypeReportLog GetLastCompletedDocumentTypeReportLog()
        {
            string currentUser = HttpContextHelper.Current?.User?.Identity?.Name ?? string.Empty;
            using (var stpUow = new STPEntities())
            {
                // Among the current user's logs with Status exactly "Completed", picks the one
                // with the highest ID, not the latest date. Returns null when there is none.
                return stpUow.DocumentTypeReportLog
                    .Where(x => x.Status == "Completed" && x.CreatedBy == currentUser)
                    .OrderByDescending(x => x.ID)
                    .FirstOrDefault();
            }

        }
        #endregion
    }
}
