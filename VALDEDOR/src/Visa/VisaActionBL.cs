/*
 * Stores the rules that map a booked visa type and an action name to the visa type that the action
 * books, and serves them to the booking flow and the admin grid. FetchVisaActionID is the runtime
 * lookup, and Exists lets a caller refuse a duplicate before Insert or Update. Each method opens
 * and disposes its own STPEntities context. Insert and Update stamp the user name and client IP
 * from the current HTTP context, so they need a request in progress.
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using TalviNex;
using ZentaVik;

namespace VALDEDOR.Visa
{
    /// <summary>
    /// Visa actions (Reissue, Extension, ...): for a booked visa type, the visa type its action books.
    /// </summary>
    public static class VisaActionBL
    {
        /// <summary>
        /// The target visa type of the active action named ActionName set up for the visa type
        /// VisaTypeId; 0 when no such action is set up.
        /// </summary>
        public static int FetchVisaActionID(int VisaTypeId, string ActionName)
        {
            using (STPEntities entities = new STPEntities())
            {
                // Only active rows count. FirstOrDefault takes the first match if several rows
                // exist, and both a missing row and a null TargetVisaType become 0 through the ??
                // operator.
                return entities.VisaAction.Where(x => x.ActionVisaType == VisaTypeId && x.Action == ActionName && x.IsActive == true)
                    .Select(x => x.TargetVisaType).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>
        /// Grid rows of the visa actions; the Id filter is not used.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string Id)
        {
            using (var stpUow = new STPEntities())
            {
                int totalRecords;
                // The query is not run here. The projection below is enumerated by ToArray inside
                // the using block, while the context is still open.
                var list = stpUow.VisaAction.AsQueryable().GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    Records = (from host in list
                               select new
                               {
                                   host.Id,
                                   host.ActionVisaType,
                                   host.Action,
                                   host.TargetVisaType,
                                   host.TargetVisaTypelist,
                                   host.IsActive,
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

        public static VisaAction FetchById(int Id)
        {
            using (var stpUow = new STPEntities())
            {
                // Returns null for an unknown id. The entity comes back untracked, which Update
                // relies on when it attaches it to a second context.
                return stpUow.VisaAction.Where(c => c.Id == Id).SingleOrDefault();
            }
        }

        /// <summary>
        /// True when another row (not excludeId) already links ActionVisaType and Action to TargetVisaType.
        /// </summary>
        public static bool Exists(int ActionVisaType, int TargetVisaType, string Action, int excludeId = 0)
        {
            using (var stpUow = new STPEntities())
            {
                // Passing the id of the row being edited as excludeId stops that row from matching
                // itself. IsActive is not tested, so an inactive row with the same three values
                // still counts as a duplicate.
                return stpUow.VisaAction.Any(d => d.ActionVisaType == ActionVisaType && d.TargetVisaType == TargetVisaType && d.Action == Action && d.Id != excludeId);
            }
        }

        public static void Insert(VisaAction objVisaAction)
        {
            // The audit fields are filled before the context is opened. They come from the current
            // HTTP request.
            objVisaAction.CreatedOn = DateTime.Now;
            objVisaAction.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
            objVisaAction.CreatedIPAddress = Utility.GetClientIPAddress();
            using (var stpUow = new STPEntities())
            {
                stpUow.VisaAction.Add(objVisaAction);
                stpUow.SaveChanges();
            }
        }

        public static void Update(VisaAction objVisaAction)
        {
            using (var stpUow = new STPEntities())
            {
                // FetchById uses its own context, so the row arrives untracked and is attached
                // here before its fields are copied. An id with no row gives null, and Attach then
                // throws. CreatedBy, CreatedOn and CreatedIPAddress keep their loaded values
                // because they are not copied from the argument.
                var itemToUpdate = FetchById(objVisaAction.Id);
                stpUow.VisaAction.Attach(itemToUpdate);
                itemToUpdate.ActionVisaType = objVisaAction.ActionVisaType;
                itemToUpdate.Action = objVisaAction.Action;
                itemToUpdate.TargetVisaType = objVisaAction.TargetVisaType;
                itemToUpdate.TargetVisaTypelist = objVisaAction.TargetVisaTypelist;
                itemToUpdate.IsActive = objVisaAction.IsActive;
                itemToUpdate.ModifiedOn = DateTime.Now;
                itemToUpdate.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                itemToUpdate.ModifiedIPAddress = Utility.GetClientIPAddress();
                // Update marks all properties modified, so the whole row is written, including the
                // creation fields loaded above.
                stpUow.VisaAction.Update(itemToUpdate);
                stpUow.SaveChanges();
            }
        }

        public static void Delete(int Id)
        {
            using (var stpUow = new STPEntities())
            {
                // An unknown id is ignored without error.
                var itemToRemove = stpUow.VisaAction.FirstOrDefault(s => s.Id == Id);
                if (itemToRemove != null)
                {
                    stpUow.VisaAction.Remove(itemToRemove);
                    stpUow.SaveChanges();
                }
            }
        }

        public static void ChangeVisaActionActivationStatus(bool Status, int Id)
        {
            using (var stpUow = new STPEntities())
            {
                // The interpolated Status and Id are sent as SQL parameters, and the statement
                // runs at once without loading the row. Only IsActive changes, so the Modified
                // fields keep their values. An unknown id updates no row.
                stpUow.Database.ExecuteSqlInterpolated($"update dbo.VisaAction set IsActive={Status} where Id={Id}");
            }
        }
    }
}
