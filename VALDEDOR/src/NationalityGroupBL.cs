using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace VALDEDOR
{
    /// <summary>
    /// Static data-access helpers for nationality groups (a named list of nationalities, stored
    /// as "$code$,$code$"). Each call uses its own short-lived STPEntities context.
    /// </summary>
    public static class NationalityGroupBL
    {
        /// <summary>
        /// One jqGrid page of the nationality groups.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            using (var stpUow = new STPEntities())
            {
                int totalRecords;
                var list = stpUow.NationalityGroup.AsQueryable().GridCommonSettings(grid, out totalRecords);
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    Records = (from host in list
                               select new
                               {
                                   host.GroupID,
                                   host.GroupName,
                                   Nationality = (host.Nationality ?? "").Replace("$", "")
                               }).ToArray()
                });
            }
        }

        /// <summary>
        /// Fetches the group by id; null when there is none.
        /// </summary>
        public static NationalityGroup FetchById(int GroupID)
        {
            using (var stpUow = new STPEntities())
            {
                return stpUow.NationalityGroup.FirstOrDefault(g => g.GroupID == GroupID);
            }
        }

        /// <summary>
        /// Fetches all groups.
        /// </summary>
        public static List<NationalityGroup> FetchAll()
        {
            using (var stpUow = new STPEntities())
            {
                return stpUow.NationalityGroup.OrderBy(g => g.GroupName).ToList();
            }
        }

        /// <summary>
        /// The groups as drop-down items (text the name, value the id).
        /// </summary>
        public static List<SelectListItem> GetNationalitySelectList()
        {
            return FetchAll().Select(g => new SelectListItem { Text = g.GroupName, Value = g.GroupID.ToString() }).ToList();
        }

        public static void Insert(NationalityGroup objNationalityGroup)
        {
            using (var stpUow = new STPEntities())
            {
                stpUow.NationalityGroup.Add(objNationalityGroup);
                stpUow.SaveChanges();
            }
        }

        /// <summary>
        /// Saves the group's name and nationalities.
        /// </summary>
        public static void Update(NationalityGroup objNationalityGroup)
        {
            using (var stpUow = new STPEntities())
            {
                NationalityGroup stored = stpUow.NationalityGroup.FirstOrDefault(g => g.GroupID == objNationalityGroup.GroupID);
                if (stored == null)
                    return;
                stored.GroupName = objNationalityGroup.GroupName;
                stored.Nationality = objNationalityGroup.Nationality;
                stpUow.SaveChanges();
            }
        }

        public static void Delete(int GroupID)
        {
            using (var stpUow = new STPEntities())
            {
                stpUow.NationalityGroup.RemoveRange(stpUow.NationalityGroup.Where(g => g.GroupID == GroupID));
                stpUow.SaveChanges();
            }
        }
    }
}
