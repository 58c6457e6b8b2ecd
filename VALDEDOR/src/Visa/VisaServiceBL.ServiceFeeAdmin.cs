/*
 * Reads and writes visa service fee rows for an admin screen: add, full update, a filtered and
 * paged grid, and an active-flag toggle. Each method opens its own STPEntities context and
 * disposes it before returning, so no tracked entities are shared between calls. Add and update
 * catch every exception and return its message in place of "success", so callers must check the
 * returned text. The grid and activation methods let exceptions reach the caller.
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Adds a visa service fee row; "success", or the exception text.
        /// </summary>
        public static string AddVisaServiceFeeEntity(VisaServicefee visaservicefee)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // Add marks the row as new, and SaveChanges inserts it. A database error is
                    // raised at SaveChanges and becomes the returned text.
                    context.VisaServicefee.Add(visaservicefee);
                    context.SaveChanges();
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes the whole visa service fee row back; "success", or the exception text.
        /// </summary>
        public static string UpdateVisaServiceFeeEntity(VisaServicefee visaservicefee)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // Update marks every property as modified. Properties left at their default on
                    // the passed object therefore overwrite the stored values.
                    context.VisaServicefee.Update(visaservicefee);
                    context.SaveChanges();
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Grid page of visa service fees, narrowed by each filter that is given.
        /// </summary>
        public static JsonResult FetchVisaServiceFeeGridData(GridSettings grid, string AppliedTo, string CustomerId, int? NationalityGroupID, int? VisaType)
        {
            using (var context = new STPEntities())
            {
                var query = context.VisaServicefee.AsQueryable();
                // Each filter applies only when its argument is given. With all four empty, the
                // grid pages over every row.
                if (!string.IsNullOrEmpty(AppliedTo))
                    query = query.Where(v => v.AppliedTo == AppliedTo);
                // CustomerId is a substring test on the AppliedtoList text, so "12" also matches a
                // list that holds "112".
                if (!string.IsNullOrEmpty(CustomerId))
                    query = query.Where(v => v.AppliedtoList != null && v.AppliedtoList.Contains(CustomerId));
                if (NationalityGroupID.HasValue)
                    query = query.Where(v => v.NationalityGroupID == NationalityGroupID);
                if (VisaType.HasValue)
                {
                    // VisaType is stored as text, so the number is compared as its string form.
                    // For example, 3 matches "3" only.
                    string visaType = VisaType.Value.ToString();
                    query = query.Where(v => v.VisaType == visaType);
                }
                int totalRecords;
                // ToList runs the filtered query in the database. Sorting and paging by
                // GridCommonSettings then happen in memory over every matching row.
                var items = query.ToList().AsQueryable().GridCommonSettings(grid, out totalRecords);
                // TotalPages rounds up. For example, 21 records at PageSize 10 give 3 pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items.ToArray()
                });
            }
        }

        /// <summary>
        /// Sets IsActive of the visa service fee row with this id.
        /// </summary>
        public static void ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            using (var context = new STPEntities())
            {
                // Single throws when no row, or more than one row, has this id. Nothing is saved
                // in that case.
                var fee = context.VisaServicefee.Single(v => v.VisaServiceid == ServiceRuleId);
                fee.IsActive = Status;
                context.SaveChanges();
            }
        }
    }
}
