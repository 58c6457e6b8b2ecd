/*
 * Backs two admin grids, one for package service rules and one for package operation days, each
 * with paging, lookup by id, add, change, delete and an active switch. The rule grid loads the
 * whole table into memory before filtering, so its case-insensitive comparison runs in .NET. Both
 * updates work on the tracked row read in the same context: the rule update copies the form object
 * onto it while keeping the stored creation stamps, and the operation-days update sets four fields
 * by hand. Methods that read with Single throw when the id is gone, and the deletes ignore a
 * missing id.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Package;
using System;
using System.Linq;

namespace VALDEDOR.PackageServicesBal
{
    /// <summary>
    /// The package service-fee rules (Package_ServiceRule) and package operation days
    /// (Cms_PackageOperationDays); each call uses its own context.
    /// </summary>
    public static partial class PackageServiceRuleBL
    {
        /// <summary>
        /// Grid of service rules, filtered by applied-to type and customer as the flight service-rule
        /// grid is: ids are matched as "#id#", and General rules are always shown.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var context = new STPEntities())
            {
                // ToList reads every rule before filtering and paging, so the cost grows with the
                // whole table, not with the page size.
                var data = context.Package_ServiceRule.ToList().AsQueryable();
                // An empty AppliedTo skips both filters, so a CustomerId given alone filters
                // nothing.
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    // With a customer, a rule is shown when its AppliedTo equals the chosen type
                    // ignoring case or is "General", and its AppliedTo_List is empty or contains
                    // "#id#"; for id 7, the list "#3#7#" matches and "#17#" does not.
                    if (!string.IsNullOrEmpty(CustomerId))
                        data = data.Where(d => (string.Equals(d.AppliedTo, AppliedTo, StringComparison.OrdinalIgnoreCase) || d.AppliedTo == "General") && (string.IsNullOrEmpty(d.AppliedTo_List) || d.AppliedTo_List.Contains("#" + CustomerId + "#")));
                    else
                        data = data.Where(d => d.AppliedTo == AppliedTo || d.AppliedTo == "General");
                }
                // Paging runs in memory on the filtered list, and count is the total used for the
                // page figures.
                var list = data.GridCommonSettings(grid, out int count);
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)count / grid.PageSize),
                    page = grid.PageIndex,
                    records = count,
                    rows = list.Select(host => new
                    {
                        host.ServiceRuleId,
                        host.ServiceType,
                        host.AppliedTo,
                        host.PSName,
                        host.ServiceFeeType,
                        host.ApplicableType,
                        host.Amount,
                        host.Percentage,
                        host.ApplyOn,
                        host.ExecutionSequence,
                        host.IsRetain,
                        host.IsActive,
                        host.SaleDateFrom,
                        host.SaleDateTo,
                        host.TravelDateFrom,
                        host.TravelDateTo,
                        host.Remarks,
                        host.CreatedBy,
                        host.CreatedOn,
                        host.ModifiedBy,
                        host.ModifiedOn
                    }).ToArray()
                });
            }
        }

        public static Package_ServiceRule FetchById(int ServiceRuleId)
        {
            using (var context = new STPEntities())
            {
                // Null when the id is unknown; the entity is returned after its context has been
                // disposed.
                return context.Package_ServiceRule.Where(r => r.ServiceRuleId == ServiceRuleId).SingleOrDefault();
            }
        }

        public static void Insert(Package_ServiceRule objServiceRule)
        {
            using (var context = new STPEntities())
            {
                context.Package_ServiceRule.Add(objServiceRule);
                context.SaveChanges();
            }
        }

        /// <summary>Overwrites the stored rule with the form's values; its creation stamp is kept and the modification stamped.</summary>
        public static void UpdateServiceRule(Package_ServiceRule objServiceRule)
        {
            using (var context = new STPEntities())
            {
                // Single throws InvalidOperationException when the rule no longer exists.
                Package_ServiceRule stored = context.Package_ServiceRule.Single(r => r.ServiceRuleId == objServiceRule.ServiceRuleId);
                // Creation fields are taken from the stored row so that SetValues below doesn't
                // overwrite them with whatever the form object holds.
                objServiceRule.CreatedBy = stored.CreatedBy;
                objServiceRule.CreatedOn = stored.CreatedOn;
                objServiceRule.CreatedIPAddress = stored.CreatedIPAddress;
                objServiceRule.ModifiedOn = DateTime.Now;
                // The null-conditional chain leaves ModifiedBy null when there is no current
                // request or identity.
                objServiceRule.ModifiedBy = HttpContextHelper.Current?.User?.Identity?.Name;
                objServiceRule.ModifiedIPAddress = ZentaVik.Utility.GetClientIPAddress();
                // SetValues copies every same-named property from the form object onto the tracked
                // row and marks only the values that differ as modified, so SaveChanges writes
                // just those.
                context.Entry(stored).CurrentValues.SetValues(objServiceRule);
                context.SaveChanges();
            }
        }

        public static void Delete(int ServiceRuleId)
        {
            using (var context = new STPEntities())
            {
                Package_ServiceRule stored = context.Package_ServiceRule.FirstOrDefault(r => r.ServiceRuleId == ServiceRuleId);
                if (stored != null)
                {
                    context.Package_ServiceRule.Remove(stored);
                    context.SaveChanges();
                }
            }
        }

        public static void ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            using (var context = new STPEntities())
            {
                // Single throws when the id is unknown; only IsActive changes.
                Package_ServiceRule stored = context.Package_ServiceRule.Single(r => r.ServiceRuleId == ServiceRuleId);
                stored.IsActive = Status;
                context.SaveChanges();
            }
        }

        public static JsonResult getGridforPackageOperationDays(GridSettings grid)
        {
            using (var context = new STPEntities())
            {
                var list = context.Cms_PackageOperationDays.AsQueryable().GridCommonSettings(grid, out int count);
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)count / grid.PageSize),
                    page = grid.PageIndex,
                    records = count,
                    rows = list.Select(host => new
                    {
                        host.PackageOperationDaysId,
                        host.PackageID,
                        host.FromDate,
                        host.ToDate,
                        host.Days,
                        host.IsActive
                    }).ToArray()
                });
            }
        }

        public static Cms_PackageOperationDays Get_PackageOperationDays(int PackageOperationDaysId)
        {
            using (var context = new STPEntities())
            {
                return context.Cms_PackageOperationDays.Where(p => p.PackageOperationDaysId == PackageOperationDaysId).SingleOrDefault();
            }
        }

        /// <summary>Stores the operation days; the chosen week days are kept comma separated.</summary>
        public static void AddOperationDays(PackageOperationDays objOperationDays)
        {
            using (var context = new STPEntities())
            {
                // The chosen days are joined with commas, so days 1, 3 and 5 become "1,3,5"; a
                // null list stays null, and an empty one gives an empty string.
                context.Cms_PackageOperationDays.Add(new Cms_PackageOperationDays
                {
                    FromDate = objOperationDays.FromDate,
                    ToDate = objOperationDays.ToDate,
                    Days = objOperationDays.Days == null ? null : string.Join(",", objOperationDays.Days),
                    IsActive = objOperationDays.IsActive
                });
                context.SaveChanges();
            }
        }

        public static void UpdateOperationDays(PackageOperationDays objOperationDays)
        {
            using (var context = new STPEntities())
            {
                // Single throws when the id is unknown; only the four fields set below change, and
                // other columns keep their stored values.
                Cms_PackageOperationDays stored = context.Cms_PackageOperationDays.Single(p => p.PackageOperationDaysId == objOperationDays.PackageOperationDaysId);
                stored.FromDate = objOperationDays.FromDate;
                stored.ToDate = objOperationDays.ToDate;
                stored.Days = objOperationDays.Days == null ? null : string.Join(",", objOperationDays.Days);
                stored.IsActive = objOperationDays.IsActive;
                context.SaveChanges();
            }
        }

        public static void OperationDaysActive(int PackageOperationDaysId, bool Status)
        {
            using (var context = new STPEntities())
            {
                Cms_PackageOperationDays stored = context.Cms_PackageOperationDays.Single(p => p.PackageOperationDaysId == PackageOperationDaysId);
                stored.IsActive = Status;
                context.SaveChanges();
            }
        }

        public static void OperationDaysDelete(int PackageOperationDaysId)
        {
            using (var context = new STPEntities())
            {
                Cms_PackageOperationDays stored = context.Cms_PackageOperationDays.FirstOrDefault(p => p.PackageOperationDaysId == PackageOperationDaysId);
                if (stored != null)
                {
                    context.Cms_PackageOperationDays.Remove(stored);
                    context.SaveChanges();
                }
            }
        }
    }
}
