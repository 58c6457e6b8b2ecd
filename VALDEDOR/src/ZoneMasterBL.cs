/*
 * Lists, pages, inserts, updates and deletes ZoneMaster rows, opening a fresh STPEntities context
 * per call. Delete looks the row up through FetchZoneMasterById and then reuses that entity in its
 * own context. FetchGridData passes only the id, name and country to the shared grid paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Mvc;
using TalviNex;

using MELTAFEN;
using MELTAFEN.Models;
using ZentaVik;
using System.Linq.Expressions;

namespace VALDEDOR
{
    public class ZoneMasterBL
    {
        public static List<ZoneMaster> FetchAll()
        {
            using (STPEntities dbContext = new STPEntities())
            {
                return dbContext.ZoneMaster.OrderBy(c => c.ZoneName).ToList();
            }
        }

        public static ZoneMaster FetchZoneMasterById(int ZoneId)
        {
            using (STPEntities dbContext = new STPEntities())
            {
                // SingleOrDefault gives null for an unknown id and throws if the id matches more
                // than one row.
                return dbContext.ZoneMaster.Where(x => x.ZoneId == ZoneId).SingleOrDefault();
            }
        }

        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                IQueryable<ZoneMaster> qry = db.ZoneMaster;
                int totalRecords = 0;
                // Only ZoneId, ZoneName and Country are projected before paging, so
                // GridCommonSettings works on that three-column shape. ToArray fetches the page
                // while the context is still open.
                var data = qry.Select(UsrGroup => new { UsrGroup.ZoneId, UsrGroup.ZoneName, UsrGroup.Country }).GridCommonSettings(grid, out totalRecords).AsQueryable().ToArray().Select(x => new { x.ZoneId, x.ZoneName, x.Country });
                // The page count rounds up: 41 records at PageSize 10 give total 5.
                return new JsonResult(
                             new
                             {
                                 total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                                 page = grid.PageIndex,
                                 records = totalRecords,
                                 rows = (from host in data
                                         select new
                                         {
                                             host.ZoneId,
                                             host.ZoneName,
                                             host.Country
                                         }
                                  ).ToArray()
                             });
            }
        }

        /// <summary>
        /// Returns the strings "true" or "false" rather than a bool. The entity comes from another,
        /// already disposed context, so it is attached before Remove.
        /// </summary>
        public static string Delete(int ZoneId)
        {
            ZoneMaster zoneMaster = FetchZoneMasterById(ZoneId);

            if (zoneMaster != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.ZoneMaster.Attach(zoneMaster);
                    db.ZoneMaster.Remove(zoneMaster);
                    db.SaveChanges();
                    return "true";
                }

            }
            else
            {
                return "false";
            }

        }

        public static void Insert(ZoneMaster objZoneMaster)
        {
            using (STPEntities db = new STPEntities())
            {
                db.ZoneMaster.Add(objZoneMaster);
                db.SaveChanges();
            }
        }

        public static void Update(ZoneMaster objZoneMaster)
        {
            using (STPEntities db = new STPEntities())
            {
                // A null argument does nothing. Otherwise Update marks every column as modified,
                // so the object's ZoneId must name an existing row, and all of its fields are
                // written.
                if (objZoneMaster != null)
                {
                    db.ZoneMaster.Update(objZoneMaster);
                    db.SaveChanges();
                }
            }
        }
    }
}
