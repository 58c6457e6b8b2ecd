/*
 * Offers static operations on QueMaster rows for a grid screen: a paged JSON listing, lookup by
 * QueID, raw SQL toggles for IsActive and FilterbyRights, and insert, update and delete. Each
 * method opens and disposes its own STPEntities context, so entities returned by FatchQue are
 * detached. For that reason Delete attaches the looked-up row to a fresh context before removing
 * it. Insert and update report failure by returning the exception message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using MELTAFEN.Data;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Que
{
    public static class Que
    {
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int totalRecords;
                // All QueMaster rows are loaded with ToList before the grid settings are applied,
                // so filtering and paging happen in memory; the page total rounds up, so 41 rows
                // at 10 per page give 5.
                var Result = context.QueMaster.ToList().AsQueryable().GridCommonSettings(grid, out totalRecords);
                var JsonData = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,

                    rows = (Result.Select((host) => new
                    {
                        QueID = host.QueID,
                        GDSName = host.GDSName,
                        QueNumber = host.QueNumber,
                        Description = host.Description,
                        IsActive = host.IsActive,
                        FilterbyRights = host.FilterbyRights

                    }).ToArray())
                };

                return new JsonResult(JsonData);
            }
        }

        public static QueMaster FatchQue(int id)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.QueMaster.Where(x => x.QueID == id).FirstOrDefault();
            }
        }
        public static void ChangeStatus(bool Status, int QueId)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Status == true)
                {
                    // QueId is written into the statement as a quoted literal, and IsActive
                    // becomes 1 or 0 depending on Status for rows with that QueId.
                    context.ExecuteStoreCommand("update dbo.QueMaster set IsActive=1 where QueId='" + QueId + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update dbo.QueMaster set IsActive=0 where QueId='" + QueId + "'");
                }
                context.SaveChanges();

            }
        }
        public static void ChangeFilterbyRightsStatus(bool Status, int QueId)
        {
            using (STPEntities context = new STPEntities())
            {
                if (Status == true)
                {
                    // Same pattern as ChangeStatus, applied to the FilterbyRights column.
                    context.ExecuteStoreCommand("update dbo.QueMaster set FilterbyRights=1 where QueId='" + QueId + "'");
                }
                else
                {
                    context.ExecuteStoreCommand("update dbo.QueMaster set FilterbyRights=0 where QueId='" + QueId + "'");
                }
                context.SaveChanges();

            }
        }

        public static String UpdateQue(QueMaster QueMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Update marks every property of the passed object modified, so the full row
                    // is replaced; unlike the price alert methods, nothing is logged on failure.
                    context.QueMaster.Update(QueMaster);
                    context.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static String InsertQue(QueMaster QueMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.QueMaster.Add(QueMaster);
                    context.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static void Delete(int QueId)
        {
            // FatchQue returns null for an unknown ID, in which case nothing is deleted.
            QueMaster QueMaster = FatchQue(QueId);
            if (QueMaster != null)
            {
                using (STPEntities context = new STPEntities())
                {
                    context.QueMaster.Attach(QueMaster);
                    context.QueMaster.Remove(QueMaster);
                    context.SaveChanges();
                }
            }
        }


    }
}
