/*
 * Manages AddDestination rows: listing them, filtering by active flag or theme, fetching by id,
 * producing a grid joined to Theme, and adding, editing, bulk-activating by theme, deleting and
 * toggling them. Each method uses its own STPEntities context. Where an entity crosses contexts,
 * as in EditDestination and Delete, it is attached to the new one. Most methods log through
 * Log.Error and rethrow with a bare throw, which keeps the original exception and stack trace.
 * FetchGridData, Delete and ChangeThemeDestinationActivationStatus have no handler, so their
 * errors propagate unlogged.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static class DestinationBL
    {
        /// <summary>
        /// Returns every destination, ordered by AddDestinationId, so the list order is stable
        /// between calls.
        /// </summary>
        public static List<AddDestination> FetchAll()
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return (from objDestination in db.AddDestination
                            orderby objDestination.AddDestinationId
                            select objDestination).ToList();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error in FetchAll DestinationBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Same ordering as FetchAll, limited to rows with IsActive true.
        /// </summary>
        public static List<AddDestination> FetchAllActive()
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return (from objDestination in db.AddDestination
                            where objDestination.IsActive == true
                            orderby objDestination.AddDestinationId
                            select objDestination).ToList();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error in FetchAllActive DestinationBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns all destinations of one theme, active or not. An unknown theme yields an empty
        /// list.
        /// </summary>
        public static List<AddDestination> FetchByThemeId(int ThemeId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return (from objDestination in db.AddDestination
                            where objDestination.ThemeId == ThemeId
                            orderby objDestination.AddDestinationId
                            select objDestination).ToList();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error($"Error in FetchByThemeId ThemeId: { ThemeId } DestinationBL", ex);
                throw;
            }
        }

        /// <summary>
        /// SingleOrDefault returns null for an unknown id and throws if the id matches more than
        /// one row.
        /// </summary>
        public static AddDestination FetchById(int AddDestinationId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    return (from objDestination in db.AddDestination
                            where objDestination.AddDestinationId == AddDestinationId
                            select objDestination).SingleOrDefault();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error($"Error in FetchById AddDestinationId: { AddDestinationId } DestinationBL", ex);
                throw;
            }
        }
        #region Grid
        /// <summary>
        /// Builds the grid from an inner join with Theme. A destination whose ThemeId has no Theme
        /// row is left out of both the rows and the record count.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                var dbDestination = from addDesti in db.AddDestination
                                    join thm in db.Theme on addDesti.ThemeId equals thm.ThemeId
                                    select new
                                    {
                                        AddDestinationId = addDesti.AddDestinationId,
                                        ThemeName = thm.ThemeName,
                                        Destination = addDesti.Destination,
                                        Address = addDesti.Address,
                                        HeadingText = addDesti.HeadingText,
                                        DescriptionText = addDesti.DescriptionText,
                                        IsActive = addDesti.IsActive
                                    };
                int totalRecordCount;
                // totalRecordCount drives the page total. For example, 7 records with PageSize 5
                // give Math.Ceiling(1.4) = 2.
                var recs = dbDestination.GridCommonSettings(grid, out totalRecordCount);
                return new JsonResult(
                    new
                    {
                        total = (int)Math.Ceiling((double)totalRecordCount / grid.PageSize),
                        page = grid.PageIndex,
                        records = totalRecordCount,
                        rows = (from host in recs.ToArray()
                                select new
                                {
                                    // The cell values are positional, so their order is the column
                                    // order sent to the grid.
                                    id = host.AddDestinationId,
                                    cell = new object[]
                                      {
                                            host.AddDestinationId,
                                            host.ThemeName,
                                            host.Destination,
                                            host.Address,
                                            host.HeadingText,
                                            host.DescriptionText,
                                            host.IsActive
                                      }
                                }).ToArray()
                    }
                 );
            }
        }
        #endregion

        /// <summary>
        /// The entity is inserted as given; no fields are defaulted or stamped here.
        /// </summary>
        public static void Add(AddDestination objDestination)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.AddDestination.Add(objDestination);
                    db.SaveChanges();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error in Add DestinationBL", ex);
                throw;
            }
        }



        /// <summary>
        /// Loads the stored row in FetchById's own context and attaches it here. Fields not
        /// assigned below keep their stored values. Update then marks the whole entity modified, so
        /// SaveChanges writes all of its columns.
        /// </summary>
        public static void EditDestination(AddDestination objdst)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    AddDestination objDestUpdate = DestinationBL.FetchById(objdst.AddDestinationId);
                    db.AddDestination.Attach(objDestUpdate);
                    objDestUpdate.ThemeId = objdst.ThemeId;
                    objDestUpdate.Destination = objdst.Destination;
                    objDestUpdate.Address = objdst.Address;
                    objDestUpdate.HeadingText = objdst.HeadingText;
                    objDestUpdate.DescriptionText = objdst.DescriptionText;
                    objDestUpdate.AddImageUrl = objdst.AddImageUrl;
                    objDestUpdate.IsActive = objdst.IsActive;
                    db.AddDestination.Update(objDestUpdate);
                    db.SaveChanges();

                }
            }
            catch (System.Exception ex)
            {
                Log.Error("Error in EditDestination DestinationBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Sets IsActive to status on every destination of the theme, so passing true reactivates
        /// them. Each row is reloaded and saved on its own. If a later row fails, the rows before
        /// it stay saved. For example, a theme with 4 destinations and status false leads to four
        /// separate SaveChanges calls.
        /// </summary>
        public static void DeactivateDestination(int ThemeId, bool status)
        {
            try
            {
                // The list is read in FetchByThemeId's own context before this one opens; only the
                // ids are used afterwards.
                List<AddDestination> adnl = FetchByThemeId(ThemeId);
                using (STPEntities db = new STPEntities())
                {
                    foreach (AddDestination item in adnl)
                    {

                        AddDestination objDestUpdate = DestinationBL.FetchById(item.AddDestinationId);
                        objDestUpdate.IsActive = status;
                        db.AddDestination.Update(objDestUpdate);
                        db.SaveChanges();
                    }
                }
                
                

            }
            catch (System.Exception ex)
            {
                Log.Error($"Error in DeactivateDestination ThemeId {ThemeId} status: {status} DestinationBL",ex);
                throw;
            }
        }

        #region Delete
        /// <summary>
        /// An unknown id does nothing. The fetched row comes from another context, so it is
        /// attached before Remove.
        /// </summary>
        public static void Delete(int AddDestinationId)
        {
            AddDestination objdestid = DestinationBL.FetchById(AddDestinationId);
            if (objdestid != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.AddDestination.Attach(objdestid);
                    db.AddDestination.Remove(objdestid);
                    db.SaveChanges();
                }
            }
        }
        #endregion
        #region Activate/Deactivate
        /// <summary>
        /// Writes IsActive 1 or 0 for one destination, chosen by Status, without loading the
        /// entity.
        /// </summary>
        public static void ChangeThemeDestinationActivationStatus(bool Status, int AddDestinationId)
        {

            using (STPEntities db = new STPEntities())
            {
                if (Status == true)
                {
                    db.ExecuteStoreCommand("update AddDestination set IsActive=1 where AddDestinationId='" + AddDestinationId.ToString() + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update AddDestination set IsActive=0 where AddDestinationId='" + AddDestinationId.ToString() + "'");
                }
                db.SaveChanges();
            }
        }
        #endregion
    }
}
