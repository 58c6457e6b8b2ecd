/*
 * Reads, inserts, updates and deletes Cms_ExternalLinks rows, and pages them for a grid as JSON.
 * Every method opens its own STPEntities context in a using block and disposes it before
 * returning. Entities returned by FetchById are therefore detached, and a change to one is saved
 * only by passing it to Edit. The four single-row methods log a failure with their own name and
 * rethrow it, so callers still see the exception. No state is kept between calls.
 */
using MELTAFEN.Data;
using TalviNex;
using ZentaVik;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MELTAFEN.Models;

namespace VALDEDOR.CMS
{
    public class ExternalLinksBAL
    {
        /// <summary>
        /// This method fetches the form data on the basis of linkid
        /// </summary>
        /// <param name="linkid"></param>
        /// <returns></returns>
        public Cms_ExternalLinks FetchById(int linkid)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has this id, and throws if more
                    // than one does; that throw is logged and rethrown below.
                    return appEntities.Cms_ExternalLinks
                        .Where(c => c.LinkId == linkid)
                        .SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Linkid: {linkid}  CMS.ExternalLinksBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// This method inserts new record in the external links table
        /// </summary>
        /// <param name="objexternal"></param>
        public void Add(Cms_ExternalLinks objexternal)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Unlike DestinationBAL.Add, no creator or timestamp fields are set here, so
                    // the object is saved exactly as the caller filled it.
                    appEntities.Cms_ExternalLinks.Add(objexternal);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add CMS.ExternalLinksBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method edits record in the external links table
        /// </summary>
        /// <param name="objexternal"></param>
        public void Edit(Cms_ExternalLinks objexternal)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Update marks the detached object as modified, so every mapped column is
                    // written from it, including fields the caller left at their defaults.
                    appEntities.Cms_ExternalLinks.Update(objexternal);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.ExternalLinksBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method deletes record in the external links table
        /// </summary>
        /// <param name="linkid"></param>
        public void Delete(int linkid)
        {
            try
            {
                using (STPEntities appEntities = new STPEntities())
                {
                    // Single throws when the id is absent, so deleting a missing link ends in a
                    // logged, rethrown exception rather than doing nothing.
                    var externserv = appEntities.Cms_ExternalLinks
                        .Where(c => c.LinkId == linkid)
                        .Single();
                    appEntities.Cms_ExternalLinks.Remove(externserv);
                    appEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Delete linkid: {linkid} CMS.ExternalLinksBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This method fetches the external links gridsettings 
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public JsonResult FetchExternalData(GridSettings grid)
        {
            using (STPEntities appEntities = new STPEntities())
            {
                var query = appEntities.Cms_ExternalLinks.AsQueryable();
                var rowcount = 0;
                // rowcount gets its value from GridCommonSettings and feeds both the page total
                // and the records count below.
                var list = query.GridCommonSettings(grid, out rowcount);
                // total is rowcount divided by PageSize, rounded up; for example, 13 rows at 6 per
                // page gives ceil(2.17) = 3 pages.
                var jsonData = new
                {
                    total = (int)Math.Ceiling((double)rowcount / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = rowcount,
                    rows = (from host in list
                            select new
                            {
                                // Only these five columns are sent to the grid; any other column
                                // of the row stays out of the JSON.
                                host.LinkId,
                                host.Name,
                                host.Url,
                                host.UserName,
                                host.Remarks
                            }).ToArray()
                };
                // The anonymous object is serialized with the field names total, page, records and
                // rows.
                return new JsonResult(jsonData);
            }
        }
    }
}
