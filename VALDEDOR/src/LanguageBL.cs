/*
 * Reads the Language table for listing, name lookup and grid paging, and switches a language's
 * Published flag. Each method uses its own short-lived STPEntities context, so results are
 * materialized before the context is disposed.
 */
using MELTAFEN;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using ZentaVik;

namespace VALDEDOR
{
    public static class LanguageBL
    {
        public static List<Language> FethAll()
        {
            using (STPEntities stp = new STPEntities())
            {
                // ToList loads every row before the context is disposed.
                return stp.Language.ToList();
            }
        }

        public static string FethLanguageName(int LanguageId)
        {
            using (STPEntities stp = new STPEntities())
            {
                var result = stp.Language.Where(l => l.LanguageId == LanguageId).FirstOrDefault();
                if (result != null)
                {
                    return result.Name;
                }
                // An unknown id returns the id itself as text, e.g. 7 gives "7", so callers always
                // get a non-null string.
                return LanguageId.ToString();
            }
        }


        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities dataContext = new STPEntities())
            {
                int records;
                // Ordering by LanguageId before the grid settings gives the pages a fixed order.
                var lanRecords = dataContext.Language.OrderBy(c => c.LanguageId).AsQueryable().GridCommonSettings<Language>(grid, out records);

                var data = new
                {
                    TotalPages = (int)Math.Ceiling((double)records / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = records,

                    Records = (from host in lanRecords
                               select new
                               {
                                   host.LanguageId,
                                   host.Name,
                                   host.Published
                               }).ToArray(),
                };

                return new JsonResult(data);
            }
        }
        public static void ChangeActivationStatus(int languageid, bool Status)
        {
            try
            {
                using (STPEntities stp = new STPEntities())
                {
                    if (Status == true)
                    {
                        stp.ExecuteStoreCommand("update Language set Published=1 where LanguageId='" + languageid.ToString() + "'");
                    }
                    else
                    {
                        stp.ExecuteStoreCommand("update Language set Published=0 where LanguageId='" + languageid.ToString() + "'");

                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the language id and requested status, and the exception is
                // rethrown to the caller.
                Log.Error($"Error in ChangeActivationStatus() Languageid: {languageid} and Status: {Status} LanguageBAL", ex);
                throw;
            }
        }
    }
}
