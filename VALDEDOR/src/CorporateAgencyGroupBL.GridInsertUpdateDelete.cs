/*
 * Serves a grid of corporate and agency groups and the simple writes behind it. FetchGridData
 * filters the group list by a "#id#" token in the Corporate or SubAgency text, passes the result
 * to GridCommonSettings for paging and returns the page with its totals as JSON. Insert, Update
 * and Delete each open and dispose their own STPEntities context and save at once, so they share
 * no state.
 */
using System;
using System.Linq;
using TalviNex;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR
{
    public partial class CorporateAgencyGroupBL
    {
        /// <summary>
        /// Grid page of groups. AppliedTo "Corporate" or "SubAgency" with a CustomerId keeps the
        /// groups holding that "#id#" token; an empty filter keeps all.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            var query = FetchAll().AsQueryable();
            if (!string.IsNullOrEmpty(AppliedTo) && !string.IsNullOrEmpty(CustomerId))
            {
                // Wrapping the id in '#' matches whole ids only. With CustomerId 5 the token "#5#"
                // is found in "#5#12#" but not in "#15#".
                string token = "#" + CustomerId + "#";
                // Any AppliedTo value other than these two leaves the query unfiltered.
                if (AppliedTo == "Corporate")
                    query = query.Where(g => g.Corporate != null && g.Corporate.Contains(token));
                else if (AppliedTo == "SubAgency")
                    query = query.Where(g => g.SubAgency != null && g.SubAgency.Contains(token));
            }
            int totalRecords;
            var items = query.GridCommonSettings(grid, out totalRecords);
            // TotalPages rounds up, so 21 records at a page size of 10 give 3 pages.
            return new JsonResult(new
            {
                TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                grid.PageIndex,
                TotalRecords = totalRecords,
                rows = items.Select(g => new { g.GroupID, g.GroupName, g.Corporate, g.SubAgency }).ToArray()
            });
        }

        public static void Insert(CorporateAgencyGroup group)
        {
            using (var db = new STPEntities())
            {
                db.CorporateAgencyGroup.Add(group);
                db.SaveChanges();
            }
        }

        public static void Update(CorporateAgencyGroup group)
        {
            using (var db = new STPEntities())
            {
                // Update marks every property of the given entity as modified, so all columns are
                // written from it.
                db.CorporateAgencyGroup.Update(group);
                db.SaveChanges();
            }
        }

        public static void Delete(int GroupID)
        {
            using (var db = new STPEntities())
            {
                // An id with no row does nothing, so deleting the same id twice raises no error.
                var group = db.CorporateAgencyGroup.FirstOrDefault(g => g.GroupID == GroupID);
                if (group != null)
                {
                    db.CorporateAgencyGroup.Remove(group);
                    db.SaveChanges();
                }
            }
        }
    }
}
