/*
 * Reads and writes CMS page records. Each method creates its own STPEntities context and runs one
 * or a few queries against Cms_Pages, the vw_Cms_Pages view or the Language table, then returns
 * entities, grid JSON or a validation result. Add and Edit stamp audit fields from the current
 * request's user before saving. Lookup by a key-or-name string goes through IsKeyNameExists first,
 * which returns whether the string matched a key or a page name. GetPagesByPageKeyName and its V1
 * variant use that result and the session's selected language to choose which queries and
 * fallbacks to run.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.CMS
{
    public class PagesBAL
    {
        /// <summary>
        /// This method calls Cms_Pages table and used to get list of pages.
        /// </summary>
        public List<Cms_Pages> SelectAll()
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Loads every page, active or not. ToList runs the query before the context is
                // disposed, so the caller can still enumerate the list afterwards.
                return CMSEntities.Cms_Pages.ToList();
            }
        }

        /// <summary>
        /// This Method Is Used To Fetch Particular Pages.
        /// </summary>
        /// <param name="Cms_Pagesid"></param>
        public Cms_Pages FetchById(int Cms_Pagesid)
        {
            try
            {
                using (STPEntities CMSEntities = new STPEntities())
                {
                    // SingleOrDefault returns null when no page has this id and throws if several
                    // do. Any exception is logged with the id, and the bare throw below rethrows
                    // it with its original stack trace.
                    return CMSEntities.Cms_Pages.Where(c => c.PageId == Cms_Pagesid).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchById PagesId: " + Cms_Pagesid + " CMS.PagesBAL", ex);
                throw;
            }
        }

        public List<MELTAFEN.Models.Language> FetchLanguage()
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Only published languages, ordered by LanguageId so the list comes back in the
                // same order on every call.
                return CMSEntities.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
            }
        }

        /// <summary>
        /// This Method Is Used To Add A New Pages into database.
        /// </summary>
        /// <param name="objCms_Pages"></param>
        public void Add(Cms_Pages objCms_Pages)
        {
            try
            {
                using (STPEntities CMSEntities = new STPEntities())
                {
                    // The audit values overwrite whatever the caller set. The name comes from the
                    // current request's user, so this depends on running inside an HTTP request.
                    objCms_Pages.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objCms_Pages.CreatedOn = DateTime.Now;
                    CMSEntities.Cms_Pages.Add(objCms_Pages);
                    CMSEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The entity's values are not logged; the exception is rethrown so the caller
                // still sees the failure.
                Log.Error("Error in Add CMS.PagesBAL", ex);
                throw;
            }
        }

        //<summary>
        //This Method Is Used To Update A Existing Pages into database.
        //</summary>
        public void Edit(Cms_Pages objCms_Pages)
        {
            try
            {
                using (STPEntities CMSEntities = new STPEntities())
                {
                    // Attach starts tracking the detached entity, and after the audit fields are
                    // set, Update marks every property modified. The whole row is written, so the
                    // caller must supply the complete entity, including CreatedBy and CreatedOn,
                    // or those columns take whatever values it carries.
                    CMSEntities.Cms_Pages.Attach(objCms_Pages);
                    objCms_Pages.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objCms_Pages.ModifiedOn = DateTime.Now;
                    CMSEntities.Cms_Pages.Update(objCms_Pages);
                    CMSEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.PagesBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// This Method Is Used To Delete A Existing Pages From database.
        /// </summary>
        /// <param name="Cms_Pagesid"></param>
        public void Delete(int Cms_Pagesid)
        {
            try
            {
                using (STPEntities CMSEntities = new STPEntities())
                {
                    // Single throws when no page has this id, so deleting a missing page ends in a
                    // logged, rethrown exception rather than doing nothing.
                    var objPages = CMSEntities.Cms_Pages.Single(c => c.PageId == Cms_Pagesid);
                    CMSEntities.Cms_Pages.Remove(objPages);
                    CMSEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete Cms_Pagesid: " + Cms_Pagesid + " CMS.PagesBAL", ex);
                throw;
            }
        }

        public JsonResult FetchPagesData(GridSettings grid)
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                int totalRecords;
                // GridCommonSettings receives the grid settings and the view ordered by PageId,
                // returns the rows to send and fills totalRecords, which drives the record and
                // page counts below.
                var Pages = CMSEntities.vw_Cms_Pages.OrderBy(c => c.PageId).AsQueryable().GridCommonSettings(grid, out totalRecords);
                // total is the page count rounded up: 45 records with PageSize 20 gives 2.25, so
                // 3. In rows, LanguageId 1 to 5 display as English, Arabic, Chinese, Italian and
                // Spanish, and any other id, such as 6, displays as Kurdish. ToArray runs inside
                // the using block, before the context is disposed.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = Pages.Select(host => new { host.PageId, host.PageName, host.PageTitle, host.ShortDescription, host.FieldDescription, Language = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId== 3 ? "Chinese":host.LanguageId==4? "Italian": host.LanguageId == 5 ? "Spanish" : "Kurdish", host.IsActive, host.GroupName, host.CreatedBy, host.CreatedOn }).ToArray()
                });
            }
        }

        public Cms_Pages FetchByTitle(string Cms_Pagestitle)
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Exact title match among active pages; returns null when none matches and throws
                // if two active pages share the title.
                return CMSEntities.Cms_Pages.Where(c => c.PageTitle == Cms_Pagestitle && c.IsActive == true).SingleOrDefault();
            }
        }

        public Cms_Pages GetPagesByPageName(string PageName, int LanguageId)
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Both sides are lowercased so the name match ignores case. An active
                // name-and-language pair must identify at most one page, or SingleOrDefault
                // throws.
                return CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == PageName.ToLower() && c.IsActive == true && c.LanguageId == LanguageId).SingleOrDefault();
            }
        }
        public Cms_Pages FetchByKey(string keyName, int LanguageId)
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Same rule as GetPagesByPageName, applied to KeyName.
                return CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true && c.LanguageId == LanguageId).SingleOrDefault();
            }
        }


        /// <summary>
        /// This Method Used To Check Page Or Key Name Exists In Database
        /// </summary>
        /// <param name="KeyName"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public string IsKeyNameExists(string KeyName,ref int Count)
        {
            // Returns "Key" when an active page has this key name, ignoring case, and otherwise
            // "Page", even when no page name matches either. Count receives the number of rows,
            // active or not, whose key or page name equals the string exactly.
            string Pattern = "";
            try
            {
                STPEntities CMSEntities = new STPEntities();
                Cms_Pages objPages = new Cms_Pages();
                // The key lookup runs first, so a string that is both a key and a page name is
                // reported as Key.
                objPages = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == KeyName.ToLower() && c.IsActive == true).FirstOrDefault();
                if (objPages != null)
                {
                    Pattern = "Key";
                    Count = CMSEntities.Cms_Pages.Count(c => c.KeyName == KeyName);
                }
                else
                {
                    objPages = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == KeyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    // Count is set here whether or not a page name matched, so Pattern can be
                    // "Page" with Count 0.
                    Count = CMSEntities.Cms_Pages.Count(c => c.PageName == KeyName);
                    Pattern = "Page";

                }
            }
            catch(Exception ex)
            {
                // The error is logged and not rethrown. If the failing query ran before Pattern
                // was assigned, callers get an empty Pattern and Count as they passed it.
                Log.Error("Error in IsKeyNameExists KeyName: " + KeyName + " CMS.PagesBAL", ex);
            }
            return Pattern;
        }
        /// <summary>
        /// Resolves a key or page name to one active page, preferring the session language. If
        /// Pattern comes back empty, neither branch runs and the new, empty Cms_Pages is returned
        /// instead of null.
        /// </summary>
        public Cms_Pages GetPagesByPageKeyName(string keyName)
        {
            Cms_Pages page = new Cms_Pages();
            STPEntities CMSEntities = new STPEntities();
            var LanguageId = 0;
            int Count = 0;
            string Pattern = "";
            Pattern = IsKeyNameExists(keyName, ref Count);
            // The selected language is stored in the session as a string. When it is absent,
            // LanguageId stays 0 and the else branch below is used.
            if (HttpContextHelper.Current.Session.GetString(En_Session.SelectedLanguage.ToString()) != null)
            {
                 LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SelectedLanguage.ToString()));
                if (Pattern == "Key")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        // Reached only when no active page has this key here although
                        // IsKeyNameExists reported Key; it then falls back to a name match.
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                    else if (LanguageId != 1)
                    {
                        // With language 1 the page found by key is kept. For any other language it
                        // is swapped for the active page with the same PageName in that language,
                        // which is null when none exists.
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == page.PageName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    }
                }
                else if (Pattern == "Page")
                {
                    // Tries the name in the selected language first, then in any language.
                    page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
            }
            else
            {
                if (Pattern == "Key")
                {
                    // Without a session language LanguageId is 0, so this first query matches only
                    // pages stored with language 0 before falling back to the key in any language.
                    page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
                else if (Pattern == "Page")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
            }
            return page;
        }
        /// <summary>
        /// Same as GetPagesByPageKeyName except in the key branch when the session also holds
        /// OldlanguageId. There the key-matched page is swapped for its same-named sibling whenever
        /// its own language differs from the selected one, language 1 included.
        /// </summary>
        public Cms_Pages GetPagesByPageKeyNameV1(string keyName)
        {
            Cms_Pages page = new Cms_Pages();
            STPEntities CMSEntities = new STPEntities();
            var LanguageId = 0;
            int Count = 0;
            string Pattern = "";
            Pattern = IsKeyNameExists(keyName, ref Count);
            if (HttpContextHelper.Current.Session.GetString(En_Session.SelectedLanguage.ToString()) != null)
            {
                LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SelectedLanguage.ToString()));
                if (Pattern == "Key")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                    else if (HttpContextHelper.Current.Session.GetString(En_Session.OldlanguageId.ToString()) != null)
                    {
                        var oldLangId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.OldlanguageId.ToString()));
                        // Compares against the page's own language rather than against 1. Example:
                        // a key page in language 3 with session language 1 is replaced by the
                        // language 1 page that has the same PageName.
                        if (page.LanguageId != LanguageId)
                        {
                            page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == page.PageName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                        }
                    }
                    else if (LanguageId != 1)
                    {
                        // Without OldlanguageId the rule is the one GetPagesByPageKeyName uses.
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == page.PageName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    }
                }
                else if (Pattern == "Page")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
            }
            else
            {
                if (Pattern == "Key")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.KeyName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
                else if (Pattern == "Page")
                {
                    page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    if (page == null)
                    {
                        page = CMSEntities.Cms_Pages.Where(c => c.PageName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                    }
                }
            }
            return page;
        }

        /// <summary>
        /// Returns JSON true when the key may be used, else the message string. Example: page 7
        /// owns key "about"; checking "about" with id 7 counts 1, which is reset to 0, so it
        /// passes. Checking "about" with id 8 counts 0, then 1 page holding the key, so it fails.
        /// </summary>
        public JsonResult Is_Key_Available(string KeyName,int Cms_Pagesid)
        {
            var count = 0;
            using (STPEntities CMSEntities = new STPEntities())
            {
                count = CMSEntities.Cms_Pages.Count(c => c.KeyName == KeyName && c.PageId == Cms_Pagesid);
                if (count > 0)
                    count = 0;
                else
                    count = CMSEntities.Cms_Pages.Count(c => c.KeyName== KeyName);
            }
            if (count == 0)
                return new JsonResult(true);
            else
                return new JsonResult("Key Name is already used.");
        }
        public List<Cms_Pages> FetchAllPages()
        {
            using (STPEntities CMSEntities = new STPEntities())
            {
                // Active pages in every language, loaded into memory.
                return CMSEntities.Cms_Pages.Where(c => c.IsActive == true).ToList();
            }
        }
    }
}
