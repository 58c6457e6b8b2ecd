/*
 * Reads and maintains VisaGroupType rows. Each query and write uses its own STPEntities context,
 * which is disposed before the method returns, so returned entities are detached. Lookups named as
 * active filter out inactive and soft-deleted rows. Inserts and updates stamp audit fields from
 * the current HTTP user and the client IP. Activation is toggled by a direct SQL update instead of
 * through tracked entities.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Visa
{
    public static class VisaGroupTypeBL
    {
        #region Common

        /// <summary>
        /// Gets the grid data.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (var stpUow = new STPEntities())
            {
                int totalRecords;
                // The table query goes straight to GridCommonSettings, which returns the rows to
                // show and reports the total count through totalRecords.
                var list = stpUow.VisaGroupType.AsQueryable().GridCommonSettings(grid, out
                totalRecords);
                // TotalPages rounds up, so 41 records at a PageSize of 20 give 3 pages. The
                // projection includes the audit columns for display.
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
                                   host.GroupName,
                                   host.DestinationCountryCode,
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
        /// Fetches the by id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static VisaGroupType FetchById(int Id)
        {
            using (var stpUow = new STPEntities())
            {

                // SingleOrDefault returns null for an unknown Id and throws if the Id matches more
                // than one row. The result is detached once the context is disposed, which Update
                // depends on when it attaches the entity.
                return stpUow.VisaGroupType.Where(c => c.Id == Id).
                       SingleOrDefault();
            }

        }
        /// <summary>
        /// Fetches all visa group types.
        /// </summary>
        public static List<VisaGroupType> FetchAll()
        {
            using (var stpUow = new STPEntities())
            {
                // Includes inactive and soft-deleted groups; FetchActiveVisaGroup filters those
                // out.
                return stpUow.VisaGroupType.ToList();
            }
        }

        public static List<VisaGroupType> FetchActiveVisaGroup ()
        {
            using(var stpUow = new STPEntities())
            {
                return stpUow.VisaGroupType.Where(v => v.IsActive == true && v.IsDeleted !=true).ToList();
            }
        }
       

        public static List<VisaGroupType> FetchActiveVisaGroupTypeListByCountryCode(string DestinationCode)
        {
            using (var stpUow = new STPEntities())
            {
                // Only the stored code is lower-cased, so DestinationCode must already be lower
                // case: "ae" matches a stored "AE", but "AE" matches nothing.
                return stpUow.VisaGroupType.Where(v => v.DestinationCountryCode.ToLower() == DestinationCode && v.IsActive == true && v.IsDeleted !=true).ToList();
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Inserts the specified object_ visa group type.
        /// </summary>
        /// <param name="obj_VisaGroupType">The object_ visa group type.</param>
        public static void Insert(VisaGroupType obj_VisaGroupType)
        {
            try
            {
                // The audit fields are stamped here and override any values the caller supplied.
                obj_VisaGroupType.CreatedOn = DateTime.Now;
                obj_VisaGroupType.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                obj_VisaGroupType.CreatedIPAddress = Utility.GetClientIPAddress();
                using (var stpUow = new STPEntities())
                {
                    stpUow.VisaGroupType.Add(obj_VisaGroupType);
                    stpUow.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Only the message survives in the new exception; the original type and stack
                // trace are not passed on.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Updates the specified object visa group type.
        /// </summary>
        /// <param name="objVisaGroupType">The object visa group type.</param>
        public static void Update(VisaGroupType objVisaGroupType)
        {
            using (var stpUow = new STPEntities())
            {
                // Loaded in FetchById's context and attached here so that the assignments below
                // are tracked.
                var itemToUpdate = FetchById(objVisaGroupType.Id);
                stpUow.VisaGroupType.Attach(itemToUpdate);
                itemToUpdate.GroupName = objVisaGroupType.GroupName;
                itemToUpdate.DestinationCountryCode = objVisaGroupType.DestinationCountryCode;
                itemToUpdate.IsActive = objVisaGroupType.IsActive;
                // Unlike the document type update, IsDeleted is copied from the input, so a caller
                // can set or clear the soft-delete flag through Update.
                itemToUpdate.IsDeleted = objVisaGroupType.IsDeleted;
                itemToUpdate.ModifiedOn = DateTime.Now;
                itemToUpdate.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                itemToUpdate.ModifiedIPAddress = Utility.GetClientIPAddress();
                // Marks every property as modified, so the entity's current values overwrite all
                // stored columns.
                stpUow.VisaGroupType.Update(itemToUpdate);
                stpUow.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            try
            {
                using (var stpUow = new STPEntities())
                {
                    // An unknown Id does nothing. A found row is physically removed, not flagged
                    // as deleted.
                    var itemToRemove = stpUow.VisaGroupType.FirstOrDefault(s => s.Id == Id);
                    if (itemToRemove != null)
                    {
                        stpUow.VisaGroupType.Remove(itemToRemove);
                        stpUow.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete VisaGroupType: {Id} VisaGroupTypeBL", ex);
                throw;
            }
        }

        public static bool CheckIfGroupNameExists(string GroupName, string DestinationCountryCode,int excludeId = 0)
        {
            using (var stpUow = new STPEntities())
            {
                // Group names are compared trimmed and case-insensitively, so " Tourist" equals
                // "TOURIST", but DestinationCountryCode must match exactly. Soft-deleted rows are
                // ignored, and excludeId stops the row being edited from matching itself.
                return stpUow.VisaGroupType.Any(d => d.GroupName.ToUpper().Trim() == GroupName.ToUpper().Trim() && d.DestinationCountryCode == DestinationCountryCode && d.IsDeleted != true && d.Id != excludeId);
            }
        }
        public static void ChangeVisaGroupTypeActivationStatus(bool Status, int Id)
        {
            using (var stpUow = new STPEntities())
            {
                if (Status == true)
                {
                     // The Id is sent as a SQL parameter and the update runs immediately. An
                     // unknown Id changes no rows and raises no error.
                     stpUow.Database.ExecuteSqlInterpolated($"update dbo.VisaGroupType set IsActive=1 where Id={Id}");
                }
                else
                {
                     stpUow.Database.ExecuteSqlInterpolated($"update dbo.VisaGroupType set IsActive=0 where Id={Id}");
                }
                stpUow.SaveChanges();
            }
        }
        #endregion
    }
}
