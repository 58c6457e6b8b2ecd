/*
 * Reads drop-down values from the Master and Master_Lang tables. Most list lookups go through
 * FetChDropdownValueByName, which joins the two tables by list name, and then filter its result by
 * language or value in memory. The single-value lookups query Master_Lang directly by value or id.
 * FetchGridData pages one list's rows for one language into a grid JSON shape. Each method opens
 * its own context and loads its results before the context is disposed.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.DynamicDropdown
{
    /// <summary>
    /// Reads the drop-down master lists: a Master row names a list type (En_DropdownType), and its
    /// Master_Lang rows hold the list's values, one row per value and language.
    /// </summary>
    public static class DynamicDropdownBL
    {
        /// <summary>
        /// Values of the named list in every language.
        /// </summary>
        public static List<Master_Lang> FetChDropdownValueByName(string name)
        {
            using (var stpUow = new STPEntities())
            {
                // The join returns the list's values in every language, and an unknown name gives
                // an empty list.
                return (from m in stpUow.Master
                        join l in stpUow.Master_Lang on m.MasterId equals l.MasterId
                        where m.Name == name
                        select l).ToList();
            }
        }

        /// <summary>
        /// Values of the named list in English.
        /// </summary>
        public static List<Master_Lang> FetchDropdownValueByNameForVisa(string name)
        {
            // The language filter runs in memory, after every language's values have been loaded.
            return FetChDropdownValueByName(name).Where(l => l.LanguageId == OBVATOStaticData.ST_Language_English_Id).ToList();
        }

        /// <summary>
        /// Blog categories in the given language.
        /// </summary>
        public static List<Master_Lang> FetChDropdownValue(int languageId)
        {
            return FetChDropdownValueByName(En_DropdownType.BlogCategory.ToString()).Where(l => l.LanguageId == languageId).ToList();
        }

        /// <summary>
        /// Values of the named list whose parent value is <paramref name="parentValue"/>.
        /// </summary>
        public static List<Master_Lang> getDropdownValueByName(string name, string parentValue)
        {
            using (var stpUow = new STPEntities())
            {
                // Parent ids are taken from every Master_Lang row whose value matches, in any list
                // or language. They are cast to int? so Contains can compare them with the
                // nullable ParentId. For example, if rows 5 and 9 both hold the parent value,
                // children whose ParentId is 5 or 9 are returned. If no row holds the value, the
                // result is empty.
                var parentIds = stpUow.Master_Lang.Where(p => p.Value == parentValue).Select(p => (int?)p.MasterLanguageId).ToList();
                return (from m in stpUow.Master
                        join l in stpUow.Master_Lang on m.MasterId equals l.MasterId
                        where m.Name == name && parentIds.Contains(l.ParentId)
                        select l).ToList();
            }
        }

        public static Master_Lang FetMasterLangById(int id)
        {
            using (var stpUow = new STPEntities())
            {
                return stpUow.Master_Lang.FirstOrDefault(l => l.MasterLanguageId == id);
            }
        }

        public static int? FetchGenericIDByName(string name)
        {
            using (var stpUow = new STPEntities())
            {
                // When several rows share the value, for example across languages, the first row
                // the database returns decides the result. When no row matches, the result is
                // null.
                return stpUow.Master_Lang.Where(l => l.Value == name).Select(l => l.GenericID).FirstOrDefault();
            }
        }

        public static string FetchGenericCodeByName(string name)
        {
            using (var stpUow = new STPEntities())
            {
                // Uses the same first-match rule as FetchGenericIDByName, and returns null when no
                // row has the value.
                return stpUow.Master_Lang.Where(l => l.Value == name).Select(l => l.GenericCode).FirstOrDefault();
            }
        }

        /// <summary>
        /// Back-office id of the "other type" value <paramref name="name"/> of an offline booking module.
        /// </summary>
        public static string GetBackOfficeIdFromName(string offlineModule, string name)
        {
            // offlineModule plays no part in the lookup. The first OtherType value with this text,
            // in any language, supplies the back-office id.
            return FetChDropdownValueByName(En_DropdownType.OtherType.ToString()).Where(l => l.Value == name).Select(l => l.BackOfficeId).FirstOrDefault();
        }

        public static List<Master> FetchMasterList()
        {
            using (var stpUow = new STPEntities())
            {
                return stpUow.Master.OrderBy(m => m.Name).ToList();
            }
        }

        /// <summary>
        /// Visa document categories as select items (value: the Master_Lang id).
        /// </summary>
        public static List<SelectListItem> FetchVisaDocumentTypeData()
        {
            // The item text is the English value, and the item value is the row id rather than the
            // text.
            return FetchDropdownValueByNameForVisa(En_DropdownType.Visa_DocumentType.ToString())
                .Select(l => new SelectListItem { Text = l.Value, Value = l.MasterLanguageId.ToString() }).ToList();
        }

        public static JsonResult FetchGridData(GridSettings grid, int MasterId, int Language)
        {
            using (var stpUow = new STPEntities())
            {
                int totalRecords;
                // GridCommonSettings applies the grid's sorting and paging and sets totalRecords
                // to the row count before paging.
                var list = stpUow.Master_Lang.Where(l => l.MasterId == MasterId && l.LanguageId == Language).GridCommonSettings(grid, out totalRecords);
                // TotalPages rounds up: 41 records at a page size of 20 gives 3 pages, and 0
                // records gives 0 pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    Records = (from host in list
                               select new
                               {
                                   // Only these columns are sent to the grid.
                                   host.MasterLanguageId,
                                   host.MasterId,
                                   host.LanguageId,
                                   host.Value,
                                   host.GenericID,
                                   host.GenericCode,
                                   host.BackOfficeId,
                                   host.Branch
                               }).ToArray()
                });
            }
        }
    }
}
