/*
 * Reads and writes Cms_Package_InOutMaster stock records through STPEntities contexts, opening a
 * new context for each operation. FetchGridData pages the records for a grid, turns numeric
 * package type codes into readable names and swaps group and package ids for their names. Insert,
 * Edit and Delete persist single records, and Delete relies on FetchById to load the record first.
 * FetchCms_PackageByIdList resolves a comma-separated id string into Cms_Package rows that are
 * allowed for CMS use.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ZentaVik;
using TalviNex;
using System.Dynamic;

namespace VALDEDOR
{
    public class PackageStockBL
    {
        #region Event

        /// <summary>
        /// event for fetching and passing package stock records to the package stock list grid.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>List of grid HTML</returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {           
            using (STPEntities dbEntities = new STPEntities())
            {
                // Filled by GridCommonSettings with the record count across all pages, not just
                // the current page, so the page total below can be computed.
                int totalRecords = 0;
                //---------------------------- SETUP THE QUERY ---------------------------- 
                var group = dbEntities.Cms_Package_InOutMaster.AsQueryable().GridCommonSettings(grid, out totalRecords);
                //------------------------ CONVERT TO TRIMMED JSON ------------------------ 
                for (int i = 0; i < group.Count(); i++)
                {
                    // Codes "0" to "5" are swapped for display names directly on the loaded rows,
                    // and "0" becomes empty; any other code passes through unchanged.
                    if (group[i].PackageType == "1")
                    {
                        group[i].PackageType = "HolidayPackage";
                    }
                    else if (group[i].PackageType == "2")
                    {
                        group[i].PackageType = "Activities";
                    }
                    else if (group[i].PackageType == "3")
                    {
                        group[i].PackageType = "Hotel";
                    }
                    else if (group[i].PackageType == "4")
                    {
                        group[i].PackageType = "Transfer";
                    }
                    else if (group[i].PackageType == "5")
                    {
                        group[i].PackageType = "TourPackage";
                    }
                    else if (group[i].PackageType == "0")
                    {
                        group[i].PackageType = "";
                    }
                }
                // The page total rounds up, so 45 records at a page size of 20 gives ceil(2.25) =
                // 3 pages.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in @group
                            select new
                            {
                                host.Id,
                                host.ApplyOn,
                                host.Type,
                                PackageGroupId = PackageGroupBL.GetGroupName(Convert.ToInt32(host.PackageGroupId)),
                                host.PackageType,
                                PackageId = CMS.PackageBAL.GetPackageName(Convert.ToInt32(host.PackageId)),
                                host.FromDate,
                                host.ToDate,
                                host.Quantity,
                                host.IsActive,
                            }).ToArray()
                });
            }
        }

        public static void Insert(Cms_Package_InOutMaster objPackageStock)
        {
            try
            {
                using (STPEntities dbEntities = new STPEntities())
                {
                    dbEntities.Cms_Package_InOutMaster.Add(objPackageStock);
                    dbEntities.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown with its original stack, so callers still
                // see the failure.
                Log.Error("Error in Insert PackageStockBL", e);
                throw;
            }
        }

        public static void Edit(Cms_Package_InOutMaster objPackageStock)
        {
            try
            {
                using (STPEntities dbEntities = new STPEntities())
                {
                    // Update attaches the detached entity and marks it modified, so every column
                    // is written from the passed object.
                    dbEntities.Cms_Package_InOutMaster.Update(objPackageStock);
                    dbEntities.SaveChanges();
                }
            }
            catch (Exception e)
            {
                Log.Error("Error in Edit PackageStockBL", e);
                throw;
            }
        }

        public static Cms_Package_InOutMaster FetchById(int GroupId)
        {
            try
            {
                using (STPEntities dbEntities = new STPEntities())
                {
                    // The parameter is compared with the record's Id, and null is returned when no
                    // record matches.
                    return dbEntities.Cms_Package_InOutMaster.Where(c => c.Id == GroupId).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                Log.Error($"Error in FetchById GroupId:{GroupId} PackageStockBL", e);
                throw;
            }
        }

        public static void Delete(int GroupId)
        {
            // The record is loaded in FetchById's own context, so it has to be attached to this
            // new context before Remove can delete it. A missing id leaves nothing to delete and
            // is ignored.
            Cms_Package_InOutMaster objGroup = FetchById(GroupId);
            if (objGroup != null)
            {
                using (STPEntities dbEntities = new STPEntities())
                {
                    dbEntities.Cms_Package_InOutMaster.Attach(objGroup);
                    dbEntities.Cms_Package_InOutMaster.Remove(objGroup);
                    dbEntities.SaveChanges();
                }
            }
        }
        public static List<Cms_Package> FetchCms_PackageByIdList(string packageidList)
        {
            STPEntities dbEntities = new STPEntities();
            List<Cms_Package> objDtl = new List<Cms_Package>();
            // Every comma-separated item must parse as an integer, or Convert.ToInt32 throws
            // before any query runs.
            foreach (int item in packageidList.Split(',').ToList().ConvertAll(new Converter<string, int>(Convert.ToInt32)))
            {
                // Only packages whose PackageFor is null, "Both" or "CMS" qualify, and the
                // database is queried once per id.
                var rec= dbEntities.Cms_Package.Where(c => c.PackageId == item && (c.PackageFor == null || c.PackageFor == "Both" || c.PackageFor == "CMS")).FirstOrDefault();
                // A null is added when no package qualifies, so the result keeps one entry per
                // input id, in input order.
                objDtl.Add(rec);
            }
            return objDtl;
        }
        #endregion
    }
}
