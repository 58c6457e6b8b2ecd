/*
 * Keeps the airline deal codes. FetchGridData loads every row and filters the rows in memory by
 * the applied-to type and customer before paging them for the grid. The remaining methods read,
 * insert, overwrite, delete or flip flags on a single deal code by id, and each one saves within
 * its own context.
 */
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.Air
{
    /// <summary>
    /// The airline deal codes (Air_DealCode) kept in the back office; each call uses its own context.
    /// </summary>
    public static class AirDealCodeBL
    {
        /// <summary>
        /// Grid of deal codes, filtered by applied-to type and customer as the service-rule grid is:
        /// ids are matched as "#id#", and General deal codes are always shown.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var context = new STPEntities())
            {
                // ToList loads the whole table first, so every filter below runs in memory. That
                // is why Convert.ToInt32 and case-insensitive string.Equals can be used inside
                // them. When AppliedTo is empty, every deal code is listed.
                var data = context.Air_DealCode.ToList().AsQueryable();
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    // In the customer-group branch, the type must match exactly and
                    // CustomerGroupID must equal the parsed CustomerId, or the code must be
                    // General. In the other customer branch, the type match ignores case, or the
                    // code is General, and AppliedTo_List must be empty or contain "#id#". For
                    // example, a list of "#3#12#" matches customer 12 but not 1 or 2. The branch
                    // with no customer keeps exact-type and General codes.
                    if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Customer Group")
                        data = data.Where(d => (d.AppliedTo_Type == AppliedTo && d.CustomerGroupID == Convert.ToInt32(CustomerId)) || d.AppliedTo_Type == "General");
                    else if (!string.IsNullOrEmpty(CustomerId))
                        data = data.Where(d => (string.Equals(d.AppliedTo_Type, AppliedTo, StringComparison.OrdinalIgnoreCase) || d.AppliedTo_Type == "General") && (string.IsNullOrEmpty(d.AppliedTo_List) || d.AppliedTo_List.Contains("#" + CustomerId + "#")));
                    else
                        data = data.Where(d => d.AppliedTo_Type == AppliedTo || d.AppliedTo_Type == "General");
                }
                // The page count rounds up, so 45 records at a PageSize of 20 give 3 pages.
                var list = data.GridCommonSettings(grid, out int count);
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)count / grid.PageSize),
                    page = grid.PageIndex,
                    records = count,
                    rows = list.Select(host => new
                    {
                        host.DealCodeId,
                        host.DealCode,
                        host.DealcodeType,
                        host.Supplier,
                        host.AirlineCodeList,
                        host.AppliedTo_Type,
                        host.PCC,
                        host.Source,
                        host.Destination,
                        host.SaleDateFrom,
                        host.SaleDateTo,
                        host.TravelDateFrom,
                        host.TravelDateTo,
                        host.Priority,
                        host.IsActive,
                        host.IsDefault,
                        host.ExcludeInSearch,
                        host.Remark
                    }).ToArray()
                });
            }
        }

        public static Air_DealCode FetchAirDealCodeById(int DealCodeId)
        {
            using (var context = new STPEntities())
            {
                // Returns null when the id is unknown.
                return context.Air_DealCode.Where(d => d.DealCodeId == DealCodeId).SingleOrDefault();
            }
        }

        public static List<Air_DealCode> FetchAll()
        {
            using (var context = new STPEntities())
            {
                return context.Air_DealCode.OrderBy(d => d.DealCode).ToList();
            }
        }

        public static void Insert(Air_DealCode objDealCode)
        {
            using (var context = new STPEntities())
            {
                context.Air_DealCode.Add(objDealCode);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Overwrites the stored deal code with the form's values; the fields the form does not carry
        /// (OnlyPCCChange) keep their stored values.
        /// </summary>
        public static void Update(Air_DealCode objDealCode)
        {
            using (var context = new STPEntities())
            {
                // Single throws when the id does not exist, so nothing is saved for an unknown
                // deal code.
                Air_DealCode stored = context.Air_DealCode.Single(d => d.DealCodeId == objDealCode.DealCodeId);
                // OnlyPCCChange is copied from the stored row so that SetValues, which copies
                // every matching property, writes back the value already stored.
                objDealCode.OnlyPCCChange = stored.OnlyPCCChange;
                // Every other column, including values the form left empty, takes the incoming
                // values.
                context.Entry(stored).CurrentValues.SetValues(objDealCode);
                context.SaveChanges();
            }
        }

        public static void Delete(int DealCodeId)
        {
            using (var context = new STPEntities())
            {
                // An unknown id is ignored without error.
                Air_DealCode stored = context.Air_DealCode.FirstOrDefault(d => d.DealCodeId == DealCodeId);
                if (stored != null)
                {
                    context.Air_DealCode.Remove(stored);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Sets the flag that OperationStatus names (Active: IsActive, Default: IsDefault, Include:
        /// not ExcludeInSearch) to Status.
        /// </summary>
        public static void ChangeAirDealCodeActivation_Includeaction(En_Air_DealCodestatus OperationStatus, bool Status, int DealCodeId)
        {
            using (var context = new STPEntities())
            {
                // Single throws for an unknown id. Any other status value changes no flag, but the
                // save still runs.
                Air_DealCode stored = context.Air_DealCode.Single(d => d.DealCodeId == DealCodeId);
                if (OperationStatus == En_Air_DealCodestatus.Active)
                    stored.IsActive = Status;
                else if (OperationStatus == En_Air_DealCodestatus.Default)
                    stored.IsDefault = Status;
                else if (OperationStatus == En_Air_DealCodestatus.Include)
                    stored.ExcludeInSearch = !Status;
                context.SaveChanges();
            }
        }
    }
}
