/*
 * Keeps the table that maps page URLs, optionally per role, to help links, and looks up the help
 * entry for the current page. Roles is a comma-separated text field: IsUrlExist matches it by
 * substring, and the grid shows it without trailing commas. FetchCurrentPageHelpUrl leaves the
 * lookup to spGetHelpURL, passing a flag read from the ContextualHelp_IsAutoAdd setting. Update
 * and Delete load the row through FetchById in a separate context and attach it to their own
 * before changing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MELTAFEN;
using MELTAFEN.Models;
using MELTAFEN.Data;
using ZentaVik;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using ObbeMex;
namespace VALDEDOR
{
    public static class HelpURLBAL
    {
        #region Methods

        public static HelpURL FetchById(int HelpURLId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.HelpURL.Where(c => c.HelpURLId == HelpURLId).SingleOrDefault();
            }
        }

        public static HelpURL IsUrlExist(string Url, string GroupType)
        {
            using (STPEntities context = new STPEntities())
            {
                if (string.IsNullOrEmpty(GroupType))
                {
                    // With no GroupType, only entries whose Roles is null or empty match the URL.
                    return context.HelpURL.Where(c => c.PageURL == Url && string.IsNullOrEmpty(c.Roles)).ToList().FirstOrDefault();
                }
                else
                {
                    // IndexOf is a substring test: GroupType "Agent" matches Roles "Admin,Agent,",
                    // and also any role name that contains "Agent".
                    return context.HelpURL.Where(c => c.PageURL == Url && c.Roles.IndexOf(GroupType) >= 0).ToList().FirstOrDefault();
                }
            }
        }

        public static spGetHelpURL_Result FetchCurrentPageHelpUrl(string Url, string GroupType)
        {
           

            try
            {
                using (STPEntities context = new STPEntities())
                {
                    bool IsNewValueAdd = false;

                    // Only the exact value "1" turns the flag on; any other value leaves it false.
                    if (Shared.Value("ContextualHelp_IsAutoAdd") == "1")
                        IsNewValueAdd = true;

                    var h = context.spGetHelpURL(Url, GroupType, IsNewValueAdd).ToList().FirstOrDefault();
                    
                    return h;
                }
            }
            catch
            {
                // Any failure, including one in the setting lookup, returns null, the same as a
                // page with no help entry.
                return null;
            }
        }
        public static JsonResult Fetch_GridData(GridSettings grid)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    int count;
                    // Newest entries come first, ordered by descending HelpURLId before the grid
                    // settings apply.
                    var ObjHelpURL = context.HelpURL.OrderByDescending(a => a.HelpURLId).AsQueryable().GridCommonSettings(grid, out count);
                    return new JsonResult(new
                    {
                        total = (int)Math.Ceiling((double)count / grid.PageSize),
                        page = grid.PageIndex,
                        records = count,
                        rows = (from host in ObjHelpURL
                                select new
                                {
                                    // Roles is shown without trailing commas, and as an empty
                                    // string when null; "Admin,Agent," becomes "Admin,Agent".
                                    host.HelpURLId,
                                    host.PageURL,
                                    Roles = (host.Roles ?? "").TrimEnd(','),
                                    host.HelpsURL,
                                    host.PageName,
                                    host.Description
                                }).ToArray()
                    });
                }
            }
            catch
            {
                // Returns null instead of a JsonResult on any failure.
                return null;
            }
        }
        public static void Insert(HelpURL HelpURL)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.HelpURL.Add(HelpURL);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown for the caller to handle.
                Log.Error("Error in Insert HelpURLBAL", ex);
                throw;
            }
        }

        public static void Update(HelpURL HelpURL)
        {
            using (STPEntities context = new STPEntities())
            {
                // HelpURLId must name an existing row. The stored entry is loaded and only the
                // five fields below are copied, so every other field keeps its stored value.
                HelpURL objHelpUrl = FetchById(HelpURL.HelpURLId);
                context.HelpURL.Attach(objHelpUrl);
                objHelpUrl.PageURL = HelpURL.PageURL;
                objHelpUrl.HelpsURL = HelpURL.HelpsURL;
                objHelpUrl.Roles = HelpURL.Roles;
                objHelpUrl.PageName = HelpURL.PageName;
                objHelpUrl.Description = HelpURL.Description;
                context.HelpURL.Update(objHelpUrl);
                context.SaveChanges();
            }
        }

        public static void Delete(int HelpURLId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // FetchById gives null for an unknown id, and this path goes straight on to
                    // Attach; any exception is logged with the id and rethrown.
                    HelpURL objHelpUrl = FetchById(HelpURLId);
                    context.HelpURL.Attach(objHelpUrl);
                    context.HelpURL.Remove(objHelpUrl);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Delete HelpURLId: " + HelpURLId + " HelpURLBAL", ex);
                throw;
            }
        }

        #endregion Methods
    }
}
