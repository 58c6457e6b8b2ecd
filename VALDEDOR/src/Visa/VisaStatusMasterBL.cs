/*
 * Manages the visa status lookup table, which links each system status to a VMS status, VMS
 * generic id and code, and a status code. It also translates between those columns. Each method
 * opens its own STPEntities context and disposes it before returning, so entities handed back are
 * detached from any context. Insert and Update stamp audit fields from the current HTTP user and
 * the client IP address. The Check methods let callers reject a duplicate value before saving,
 * while ignoring the row being edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Visa
{
    public static class VisaStatusMasterBL
    {
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (STPEntities db = new STPEntities())
            {
                int TotalCount = 0;
                var data = db.VisaStatusMaster.AsQueryable().GridCommonSettings(grid, out TotalCount).ToArray();
                // PageCount rounds up, so 45 rows at a page size of 20 gives 3 pages. TotalRows
                // comes from the count written out by GridCommonSettings.
                return new JsonResult(new
                {
                    PageCount = (int)Math.Ceiling((double)TotalCount / grid.PageSize),
                    CurrentPageIndex = grid.PageIndex,
                    TotalRows = TotalCount,
                    data = data.Select(v => new
                    {
                        v.VisaStatusId,
                        v.SystemStatus,
                        v.VMSStatus,
                        v.VMSGenericId,
                        v.VMSGenericCode,
                        v.StatusCode,
                        v.CreatedBy,
                        v.CreatedOn,
                        v.ModifiedBy,
                        v.ModifiedOn,
                        v.CreatedIPAddress,
                        v.ModifiedIPAddress
                    }).ToArray()
                });
            }
        }

        public static VisaStatusMaster FetchById(int Id)
        {
            using (STPEntities db = new STPEntities())
            {
                // Returns null when no row has the id, and throws if more than one does.
                return db.VisaStatusMaster.Where(c => c.VisaStatusId == Id).SingleOrDefault();
            }
        }

        public static List<VisaStatusMaster> FetchAll()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.VisaStatusMaster.ToList();
            }
        }

        public static void Insert(VisaStatusMaster objVisaStatus)
        {
            try
            {
                objVisaStatus.CreatedOn = DateTime.Now;
                objVisaStatus.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                objVisaStatus.CreatedIPAddress = Utility.GetClientIPAddress();

                using (STPEntities db = new STPEntities())
                {
                    db.VisaStatusMaster.Add(objVisaStatus);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Only the original message text is carried into the new exception, prefixed with
                // the entity name.
                throw new Exception("Error inserting VisaStatusMaster: " + ex.Message);
            }
        }

        public static void Update(VisaStatusMaster objVisaStatus)
        {
            using (STPEntities context = new STPEntities())
            {
                // The row is loaded through FetchById's own, already disposed context and then
                // attached here. Fields not copied below, such as CreatedBy and CreatedOn, keep
                // their stored values.
                var objVisaStatusMaster = FetchById(objVisaStatus.VisaStatusId);
                context.VisaStatusMaster.Attach(objVisaStatusMaster);
                objVisaStatusMaster.SystemStatus = objVisaStatus.SystemStatus;
                objVisaStatusMaster.VMSStatus = objVisaStatus.VMSStatus;
                objVisaStatusMaster.VMSGenericId = objVisaStatus.VMSGenericId;
                objVisaStatusMaster.VMSGenericCode = objVisaStatus.VMSGenericCode;
                objVisaStatusMaster.StatusCode = objVisaStatus.StatusCode;                
                objVisaStatusMaster.ModifiedOn = DateTime.Now;
                objVisaStatusMaster.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objVisaStatusMaster.ModifiedIPAddress = Utility.GetClientIPAddress();
                
                // Update marks the attached entity as modified so SaveChanges writes the copied
                // fields.
                context.VisaStatusMaster.Update(objVisaStatusMaster);
                context.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var visaStatusMaster = context.VisaStatusMaster.FirstOrDefault(c => c.VisaStatusId == Id);
                    // An id with no row is a no-op, not an error.
                    if (visaStatusMaster != null)
                    {
                        context.VisaStatusMaster.Remove(visaStatusMaster);
                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error deleting VisaStatusMaster Id: {Id} in VisaStatusMasterBL", ex);
                // Rethrowing with a bare throw keeps the original stack trace after logging.
                throw; 
            }
        }

        public static bool CheckIfSystemStatusExists(string systemStatus, int visaStatusId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Excludes the row with the given id, so editing row 5 without changing its
                // SystemStatus returns false unless another row shares that value.
                return context.VisaStatusMaster.Any(x => x.SystemStatus == systemStatus && x.VisaStatusId != visaStatusId);
            }
        }

        public static bool CheckIfVMSStatusExists(string VMSStatus, int visaStatusId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.VisaStatusMaster.Any(x => x.VMSStatus == VMSStatus && x.VisaStatusId != visaStatusId);
            }
        }

        public static string FetchSystemStatusbyStatusCode(string StatusCode)
        {
            using (STPEntities context = new STPEntities())
            {
                // Yields an empty string when no row has the code. When several rows share it, the
                // first row the database returns decides the result.
                return context.VisaStatusMaster.FirstOrDefault(c => c.StatusCode == StatusCode)?.SystemStatus ?? string.Empty;
            }
        }

        public static string FetchStatusCodebyVMSStatus(string VMSStatus)
        {
            using (STPEntities context = new STPEntities())
            {
                // Same lookup rule as above, translating a VMS status into a status code, with an
                // empty string when nothing matches.
                return context.VisaStatusMaster.FirstOrDefault(c => c.VMSStatus == VMSStatus)?.StatusCode ?? string.Empty;
            }
        }

        public static string FetchStatusCodebySystemStatus(string SystemStatus)
        {
            using (STPEntities context = new STPEntities())
            {
                // Same lookup rule, translating a system status into its status code.
                return context.VisaStatusMaster.FirstOrDefault(c => c.SystemStatus == SystemStatus)?.StatusCode ?? string.Empty;
            }
        }
        public static bool CheckIfStatusCodeExists(string StatusCode, int visaStatusId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Same exclusion rule as the other Check methods, applied to StatusCode.
                return context.VisaStatusMaster.Any(x => x.StatusCode == StatusCode && x.VisaStatusId != visaStatusId);
            }
        }
    }
}
