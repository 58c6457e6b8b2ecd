/*
 * Manages package groups in Cms_PackageGroup with the same per-call STPEntities pattern, and logs
 * then rethrows errors in some of the methods. FetchGridData loads a page of groups and rewrites
 * two fields on each loaded object for display. The numeric PackageType code becomes a label, and
 * the stored package id list becomes a comma-joined list of package titles, found through
 * FetchCms_PackageByIdList. These changes stay on the objects in memory. SaveChanges is not called
 * there, so the table keeps its stored values.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace VALDEDOR
{
    public class PackageGroupBL
    {
        /// <summary>
        /// Fetch Grid Data for Package Group
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                int recordCount;
                var query = db.Cms_PackageGroup.AsQueryable()
                .GridCommonSettings(grid, out recordCount); ;
                // Codes "1" to "5" map to the five labels. Any other value is left as stored.
                for (int iCount = 0; iCount < query.Count(); iCount++)
                {
                    if (query[iCount].PackageType == "1")
                        query[iCount].PackageType = "HolidayPackage";
                    else if (query[iCount].PackageType == "2")
                        query[iCount].PackageType = "Activities";
                    else if (query[iCount].PackageType == "3")
                        query[iCount].PackageType = "Hotel";
                    else if (query[iCount].PackageType == "4")
                        query[iCount].PackageType = "Transfer";
                    else if (query[iCount].PackageType == "5")
                        query[iCount].PackageType = "TourPackage";
                }

                for (int i = 0; i < query.Count(); i++)
                {
                    var results = "";
                    if (query[i].PackageId != null)
                    {
                        // Every "#" is removed before the ids are split. For example, "#3,#7"
                        // becomes "3,7". Null entries, meaning ids with no matching package, are
                        // dropped, so only found titles are joined.
                        var result = FetchCms_PackageByIdList(query[i].PackageId.Replace("#", "")).Where(c => c != null);

                        foreach (var val in result)
                        {
                            // The first title is taken on its own and later ones are prefixed with
                            // a comma, so "Beach,City" has no leading comma. If no package is
                            // found, the field becomes an empty string.
                            if (results == "")
                            {
                                results = val.Title;
                            }
                            else
                            {
                                results = results + "," + val.Title;
                            }

                        }
                        query[i].PackageId = results;
                    }
                }
                return new JsonResult
                (
                    new
                    {
                        total = (int)Math.Ceiling((double)recordCount / grid.PageSize),
                        page = grid.PageIndex,
                        records = recordCount,
                        rows = query.Select(host => new
                        {
                            host.GroupId, host.GroupName, host.PackageType, host.PackageId, host.IsActive
                        }).ToArray()
                    }
                );
            }
        }

        /// <summary>
        /// Save Package Group Ddetail
        /// </summary>
        /// <param name="objPackageGroup"></param>
        public static void Insert(Cms_PackageGroup objPackageGroup)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                db.Cms_PackageGroup.Add(objPackageGroup);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Update Package Group Details
        /// </summary>
        /// <param name="objPackageGroup"></param>
        public static void Edit(Cms_PackageGroup objPackageGroup)
        {
            try
            {
                using (var db = new MELTAFEN.Data.STPEntities())
                {
                    db.Cms_PackageGroup.Update(objPackageGroup);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.PackageGroupBAL", ex);
                throw;
            }

        }

        /// <summary>
        /// Fetch Package Details By Id
        /// </summary>
        /// <param name="GroupId"></param>
        /// <returns></returns>
        public static MELTAFEN.Models.Cms_PackageGroup FetchById(Int32 GroupId)
        {
            try
            {
                using (var db = new MELTAFEN.Data.STPEntities())
                {
                    // FirstOrDefault returns null when no group has this id, and Delete relies on
                    // that null.
                    return db.Cms_PackageGroup.Where(c => c.GroupId == GroupId).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById GroupId: {GroupId} CMS.PackageGroupBAL", ex);
                throw;
            }

        }

        /// <summary>
        /// Delete package Group Details
        /// </summary>
        /// <param name="GroupId"></param>
        public static void Delete(Int32 GroupId)
        {
            var objPackageGroup = FetchById(GroupId);
            if (objPackageGroup != null)
            {
                using (var db = new MELTAFEN.Data.STPEntities())
                {
                    // The group comes from a context that FetchById has already disposed, so it
                    // must be attached here before Remove. A missing id does nothing and reports
                    // nothing.
                    db.Cms_PackageGroup.Attach(objPackageGroup);
                    db.Cms_PackageGroup.Remove(objPackageGroup);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// fetch Package Details By id list
        /// </summary>
        /// <param name="packageidList"></param>
        /// <returns></returns>
        public static List<Cms_Package> FetchCms_PackageByIdList(string packageidList)
        {

            MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities();
            List<MELTAFEN.Models.Cms_Package> result = new List<MELTAFEN.Models.Cms_Package>();
            // Every comma-separated part must parse as an integer. An empty part or non-numeric
            // text makes Convert.ToInt32 throw.
            var toList = packageidList.Split(',').ToList().ConvertAll(s => Convert.ToInt32(s)).ToList();
            foreach (var item in toList)
            {
                // Each id is queried on its own. A package counts only when PackageFor is null,
                // "Both" or "CMS".
                var listIds = db.Cms_Package.Where(c => c.PackageId == item && (c.PackageFor == null || c.PackageFor == "Both" || c.PackageFor == "CMS")).FirstOrDefault();
                // A null is added when no row matches, so the result keeps one entry per input id,
                // in input order, repeats included. Callers filter out the nulls.
                result.Add(listIds);
            }
            return result;
        }

        #region
        /// <summary>
        /// Featch all 
        /// </summary>
        /// <returns></returns>
        public static List<Cms_PackageGroup> FetchAll()
        {
            try
            {
                using (var db = new MELTAFEN.Data.STPEntities())
                {
                    List<Cms_PackageGroup> result = db.Cms_PackageGroup.ToList();
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll CMS.PackageGroupBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Fetch group name by packageid 
        /// </summary>
        /// <param name="packageid"></param>
        /// <returns></returns>
        public static string GetGroupName(int packageid)
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                // The argument is compared with GroupId. An unmatched id returns an empty string
                // rather than null.
                var Grouprow = db.Cms_PackageGroup.Where(m => m.GroupId == packageid).FirstOrDefault();
                if (Grouprow != null)
                {
                    return Grouprow.GroupName;
                }
                else
                {
                    return "";
                }

            }
        }
        #endregion
    }
}
