/*
 * Reads and maintains Theme rows, with each method opening its own STPEntities context and
 * disposing it before returning. Reads and writes log failures with the method name and then
 * rethrow. FetchGridData hands the name-ordered theme query to GridCommonSettings and returns a
 * total/page/records/rows JSON shape. EditTheme and Delete first load the row through FetchById,
 * which uses its own context, and then attach that detached entity to a new context before
 * changing or removing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using TalviNex;

namespace VALDEDOR
{
    public static class ThemeBL
    {
        #region Get/Fetch/Select Methods
        /// <summary>
        /// Used to fetch all Themes
        /// </summary>
        /// <returns>List of Themes</returns>
        public static List<Theme> FetchAll()
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    // Ordered by ThemeName so callers get an alphabetical list.
                    return dbContext.Theme.OrderBy(b => b.ThemeName).ToList();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAll ThemeBL", ex);
                throw;
            }
        }
        /// <summary>
        /// Used to fetch all Active Themes
        /// </summary>
        /// <returns>List of Themes</returns>
        public static List<Theme> FetchAllActive()
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    // Keeps only rows whose IsActive is true, in the same name order as FetchAll.
                    return dbContext.Theme.Where(c => c.IsActive == true).OrderBy(b => b.ThemeName).ToList();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAllActive ThemeBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Used to fetch a particular Theme details by their id.
        /// </summary>
        /// <param name="ThemeId">Id of the Theme.</param>
        /// <returns>A single instance of Theme.</returns>
        public static Theme FetchById(int ThemeId)
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    // SingleOrDefault returns null when no row matches and throws if more than one
                    // row shares the id. That exception is logged with the id and rethrown.
                    return dbContext.Theme.Where(t => t.ThemeId == ThemeId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchById ThemeId {ThemeId} ThemeBL", ex);
                throw;
            }
        }

        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(GridSettings grid)
        {
            using (var dbContext = new STPEntities())
            {
                int total;
                // GridCommonSettings is handed the unexecuted query. The rows are read by ToArray
                // below, so the JSON must be built inside this using block while the context is
                // still open.
                var data = dbContext.Theme.OrderBy(c => c.ThemeName).AsQueryable().GridCommonSettings(grid, out total);
                // The page count rounds up: 45 themes at a PageSize of 20 give Math.Ceiling(2.25)
                // = 3 pages.
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in data
                            select new
                            {
                                id = host.ThemeId,
                                cell = new object[]{
                                host.ThemeId,
                                host.ThemeName,
                                host.ThemeUrl,
                                host.IsActive
                              }
                            }).ToArray()
                });
            }
        }
        #endregion 
        #region Public CRUD Methods
        public static void Add(Theme objTheme)
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    dbContext.Theme.Add(objTheme);
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Add ThemeBL", ex);
                throw;
            }
        }
        public static void EditTheme(Theme objThemeMst)
        {
            try
            {
                using (var dbContext = new STPEntities())
                {
                    // FetchById's context is already disposed, so objTrans is detached and Attach
                    // starts tracking it here. If no theme has the id, objTrans is null and Attach
                    // throws; that exception is logged and rethrown.
                    var objTrans = FetchById(objThemeMst.ThemeId);
                    dbContext.Theme.Attach(objTrans);
                    // Only the name, URL and active flag are copied from the input, but Update
                    // marks all properties modified, so the loaded values of the other columns are
                    // written back as they were.
                    objTrans.ThemeName = objThemeMst.ThemeName;
                    objTrans.ThemeUrl = objThemeMst.ThemeUrl;
                    objTrans.IsActive = objThemeMst.IsActive;
                    dbContext.Theme.Update(objTrans);
                    dbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in EditTheme ThemeBL", ex);
                throw;
            }
        }
        public static void Delete(int ThemeId)
        {
            // Loading first turns a missing id into a quiet no-op. The loaded entity is detached,
            // so it is attached to the new context before Remove.
            var Trans = FetchById(ThemeId);
            if (Trans != null)
            {
                using (var dbContext = new STPEntities())
                {
                    dbContext.Theme.Attach(Trans);
                    dbContext.Theme.Remove(Trans);
                    dbContext.SaveChanges();
                }
            }
        }
        #endregion 
        
        public static void ChangeThemeActivationStatus(bool Status, int ThemeId)
        {
            using(var dbContext=new STPEntities())
            {
                // Status picks one of two update statements that set IsActive to 1 or 0 for the
                // given ThemeId, going straight to the database without loading the entity.
                if (Status)
                {
                    dbContext.ExecuteStoreCommand("update Theme set IsActive=1 where ThemeId='" + ThemeId.ToString() + "'");
                }
                else
                {
                    dbContext.ExecuteStoreCommand("update Theme set IsActive=0 where ThemeId='" + ThemeId.ToString() + "'");
                }
                dbContext.SaveChanges();
            }
        }

      
    }
}
