/*
 * Provides data access for manual template group records: adding, updating, fetching, deleting,
 * paging them for a grid and building dropdown items. Every method opens its own STPEntities
 * context and disposes it before returning, so entities that are returned are no longer tracked.
 * Delete relies on that: it looks the record up through GetManualTemplateGroup and re-attaches the
 * result to its own context.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR {
    public class ManualTemplateGroupBL
    {
        #region "ManualTemplateGroup CRUD :: ADD,GET,DELETE,EDIT,GetAll"


        /// <summary>
        /// Add ManualTemplateGroup
        /// </summary>
        /// <param name="objManualTemplateGroup"></param>
        public static void Add(ManualTemplateGroup objManualTemplateGroup)
        {
            using (var objstpEntities = new STPEntities())
            {
                objstpEntities.ManualTemplateGroup.Add(objManualTemplateGroup);
                objstpEntities.SaveChanges();
            }
        }

        /// <summary>
        /// Update ManualTemplateGroup
        /// </summary>
        /// <param name="objManualTemplateGroup"></param>
        public static void Update(ManualTemplateGroup objManualTemplateGroup)
        {
            using (var objstpEntities = new STPEntities())
            {
                // Update begins tracking the detached entity as modified, so SaveChanges writes
                // its values over the stored row with the same key.
                objstpEntities.ManualTemplateGroup.Update(objManualTemplateGroup);
                objstpEntities.SaveChanges();
            }
        }


        public static JsonResult GetManualTemplateGroupGrid(GridSettings grid)
        {
            using (var objstpEntities = new STPEntities())
            {
                int totalRecords = 0;
                // The whole table is loaded before GridCommonSettings runs, so its sorting and
                // paging happen in memory; totalRecords receives the unpaged count.
                ManualTemplateGroup[] query = objstpEntities.ManualTemplateGroup.ToList().AsQueryable().GridCommonSettings(grid, out totalRecords).ToArray();
                // Total pages is rounded up, so 45 records with a page size of 20 gives 3 pages.
                return new JsonResult(new { total = (int)Math.Ceiling((double)totalRecords / grid.PageSize), page = grid.PageIndex, records = totalRecords, rows = (from ManualTemp in query select new { ManualTemp.ManualTemplateGroupID, ManualTemp.TemplateType, ManualTemp.GroupName }).ToArray() });
            }
        }

        public static void ManualTemplateGroupDelete(int ManualTemplateGroupId)
        {
            try
            {
                using (var objstpEntities = new STPEntities())
                {
                    // This entity came from a context that is already disposed, so it must be
                    // attached here before Remove can mark it deleted. An unknown id does nothing.
                    ManualTemplateGroup objManualTemplateGroup = GetManualTemplateGroup(ManualTemplateGroupId);
                    if (objManualTemplateGroup != null)
                    {
                        objstpEntities.ManualTemplateGroup.Attach(objManualTemplateGroup);
                        objstpEntities.ManualTemplateGroup.Remove(objManualTemplateGroup);
                        objstpEntities.SaveChanges();
                    }                   
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static ManualTemplateGroup GetManualTemplateGroup(int ManualTemplateGroupId)
        {
            using (var objstpEntities = new STPEntities())
            {
                // Returns null when no row has this id.
                return objstpEntities.ManualTemplateGroup.Where(c => c.ManualTemplateGroupID == ManualTemplateGroupId).FirstOrDefault();
            }
        }

        public static List<ManualTemplateGroup> FetchAll()
        {
            using (var objstpEntities = new STPEntities())
            {
                return objstpEntities.ManualTemplateGroup.ToList();
            }
        }

        #endregion

        public static List<SelectListItem> GetManualTemplateGroupSelectList(string TemplateType= "A2A")
        {
            // All groups are loaded and then filtered by TemplateType in memory, which defaults to
            // "A2A"; each item's value is the group id as text.
            return FetchAll().Where(c => c.TemplateType == TemplateType)
            .ToList().Select(i => new SelectListItem() { Value = i.ManualTemplateGroupID.ToString(), Text = i.GroupName }).ToList();
        }
    }
}
