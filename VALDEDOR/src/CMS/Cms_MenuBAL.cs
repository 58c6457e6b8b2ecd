/*
 * Reads and writes Cms_Menu rows, plus the published Language list, and opens a new STPEntities
 * context inside each method for its own queries or save. Lookups filter on language, reference
 * id, menu type, mobile flag and active flag. FetchCmsMenuByMainMenu can also narrow its result to
 * the caller's user group, which it takes from session or looks up by user id. Add and Edit fill
 * audit fields from the current HTTP identity before saving. GetPagesByPageKeyName and its V1
 * variant first call IsKeyNameExists and search further only when it reports a match; they then
 * pick a row for the language held in session.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using VALDEDOR;
using STPSessionHelper;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using VALDEDOR.Users;

#endregion USING_DIRECTIVES

namespace VALDEDOR.CMS;

public class Cms_MenuBAL
{
    #region SELECT_METHODS

    /// <summary>
    /// To select the Cms_Menu.
    /// </summary>
    /// <returns>List of Cms_Menu</returns>
    public List<Cms_Menu> SelectAll()
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            // ToList runs the query while the context is still open; returning the query itself
            // would fail after the using block disposes the context.
            return objAirEntities.Cms_Menu.ToList();
        }
    }

    /// <summary>
    /// To select the Cms_Menu by Id
    /// </summary>
    /// <param name="Id"></param>
    /// <returns>Cms_Menu instance</returns>
    public static Cms_Menu FetchById(int Id)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // SingleOrDefault gives null when no row has this id and throws when more than one
                // does; the error is logged with the id and rethrown.
                return objAirEntities.Cms_Menu.Where(c => c.Id == Id).SingleOrDefault();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in FetchById" + " Id: " + Id + " " + "CMS.Cms_MenuBAL", exp); throw; }
    }
    public List<Language> FetchLanguage()
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            // Only languages with Published true are returned, ordered by LanguageId.
            return objAirEntities.Language.Where(c => c.Published == true).OrderBy(c => c.LanguageId).ToList();
        }
    }

    public List<Cms_Menu> FetchCmsMenu(int ReferenceId = 0, int LanguageId = 1)
    {
        List<Cms_Menu> lstCmsMenu = new List<Cms_Menu>();
        using (STPEntities objAirEntities = new STPEntities())
        {
            // Only Id and MenuName are filled in the returned objects, and every other property
            // keeps its default. Mobile rows get a suffix, so a mobile "Home" row is listed as
            // "Home-Mobile" and can be told apart from its desktop twin.
            return objAirEntities.Cms_Menu.Where(a => a.ReferenceId == ReferenceId && a.LanguageId == LanguageId).Select(a => new Cms_Menu
            {
                Id = a.Id,
                MenuName = a.MenuName + (a.IsMobile ? "-Mobile" : "")
            }).ToList();
        }
    }

    public static List<Cms_Menu> FetchCmsMenuByMainMenu(int LanguageId, int ReferenceId = 0, string Type = "MainMenu", bool IsMobile = false, bool IsOtherBackOffice = false, int UserId = 0)
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            List<Cms_Menu> lstCmsMenu = new List<Cms_Menu>();
            // Only active rows that match every filter are kept, in DisplayOrder order; Type
            // defaults to "MainMenu" and ReferenceId to 0.
            lstCmsMenu = objAirEntities.Cms_Menu.Where(c => c.LanguageId == LanguageId && c.ReferenceId == ReferenceId && c.MenuType == Type && c.IsMobile == IsMobile && c.IsActive == true).OrderBy(c => c.DisplayOrder).ToList();

            // The user group stored in session is used first; the database lookup by UserId below
            // is only the fallback.
            UserGroup objGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            if (objGroup == null)
            {
                objGroup = UserGroupBL.FetchUserGroupByUserId(UserId);
            }
            // If no group is found either way, the list is returned without group filtering.
            if (objGroup != null)
            {
                // Group filtering happens only when the group has EnableQuickLinks set or the
                // caller passes IsOtherBackOffice.
                if (objGroup.EnableQuickLinks == true || IsOtherBackOffice)
                {
                    // Rows with a null or empty UserGroups value are dropped before Split is
                    // called, so they are hidden whenever filtering applies.
                    var FilterNullUserGroups = lstCmsMenu.Where(c => !string.IsNullOrEmpty(c.UserGroups)).ToList();
                    // UserGroups holds group ids separated by "#". With "3#7#12" and group id 7
                    // the row is kept. Tokens are compared whole, so id 1 does not match "12".
                    lstCmsMenu = FilterNullUserGroups.Where(c => c.UserGroups.Split("#").ToList().Contains(objGroup.Usergroupid.ToString())).ToList();
                }
            }

            return lstCmsMenu;
        }
    }
    #endregion

    #region INSERT_METHODS

    /// <summary>
    /// Inserts a new Cms_Menu.
    /// </summary>
    /// <param name="objCms_Menu">A object of Cms_Menu</param>
    public void Add(Cms_Menu objCms_Menu)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // This needs a current HTTP context with a user; CreatedOn takes local server
                // time.
                objCms_Menu.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                objCms_Menu.CreatedOn = DateTime.Now;
                objAirEntities.Cms_Menu.Add(objCms_Menu);
                objAirEntities.SaveChanges();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in Add" + " " + "CMS.Cms_MenuBAL", exp); throw; }
    }
    #endregion INSERT_METHODS

    #region UPDATE_METHODS

    /// <summary>
    /// Updates a new Cms_Menu.
    /// </summary>
    /// <param name="objCms_Menu">A object of Cms_Menu</param>
    public void Edit(Cms_Menu objCms_Menu)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // Update marks the whole entity Modified, so every column is written from
                // objCms_Menu. A partly filled object overwrites stored values, including
                // CreatedBy and CreatedOn.
                objAirEntities.Cms_Menu.Attach(objCms_Menu);
                objCms_Menu.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                objCms_Menu.ModifiedOn = DateTime.Now;
                objAirEntities.Cms_Menu.Update(objCms_Menu);
                objAirEntities.SaveChanges();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in Edit" + " " + "CMS.Cms_MenuBAL", exp); throw; }
    }
    #endregion UPDATE_METHODS

    #region DELETE_METHODS

    /// <summary>
    /// Deletes a new Cms_Menu.
    /// </summary>
    /// <param name="Cms_Menuid">A Id of Cms_Menu.</param>
    /// <returns></returns>
    public void Delete(int Cms_Menuid)
    {
        try
        {
            using (STPEntities objAirEntities = new STPEntities())
            {
                // Single throws when no row has this id; the exception is logged with the id and
                // rethrown.
                Cms_Menu objCms_Menu = objAirEntities.Cms_Menu.Single(cp => cp.Id == Cms_Menuid);
                objAirEntities.Cms_Menu.Remove(objCms_Menu);
                objAirEntities.SaveChanges();
            }
        }
        catch (Exception exp)
        { Log.Error("Error in Delete" + " " + "Cms_Menuid: " + Cms_Menuid + " " + "CMS.Cms_MenuBAL", exp); throw; }
    }
    #endregion DELETE_METHODS

    #region CUSTOM_METHODS
    /// <summary>
    /// To fetch the Cms_Menu grid data.
    /// </summary>
    /// <param name="grid">Grid properties</param>
    /// <returns>Paged Cms_Menu records as json.</returns>
    public JsonResult FetchPagesData(GridSettings grid)
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            // GridCommonSettings takes the grid settings and returns the rows to send, reporting a
            // record count through totalRecords, which the page count below uses.
            var pages = objAirEntities.vw_Cms_Menu.OrderBy(c => c.Id).AsQueryable().GridCommonSettings(grid, out int totalRecords).ToArray();
            var jsonData = new
            {
                totalpages = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                currentpage = grid.PageIndex,
                totalrecordsfound = totalRecords,
                records = (from host in pages
                           select new
                           {
                               // In the Language field, ids 1 to 5 map to fixed names and any
                               // other id, including 0, is shown as "Kurdish".
                               host.Id,
                               host.MenuType,
                               host.MenuName,
                               host.URL,
                               host.DisplayOrder,
                               host.ReferenceId,
                               host.IsMobile,
                               host.IsActive,
                               host.IsSystem,
                               host.NavigationType,
                               Language = host.LanguageId == 1 ? "English" : host.LanguageId == 2 ? "Arabic" : host.LanguageId == 3 ? "Chinese" : host.LanguageId == 4 ? "Italian" : host.LanguageId == 5 ? "Spanish" : "Kurdish",
                               host.CreatedBy,
                               host.CreatedOn


                           }).ToArray()
            };

            return new JsonResult(jsonData);
        }
    }

    /// <summary>
    /// To fetch the active Cms_Menu by menu name and language.
    /// </summary>
    /// <param name="keyName">Menu name</param>
    /// <param name="LanguageId">Language id</param>
    /// <returns>Cms_Menu instance.</returns>
    public Cms_Menu FetchByKey(string keyName, int LanguageId)
    {
        Cms_Menu objPages = new Cms_Menu();

        using (STPEntities objAirEntities = new STPEntities())
        {
            // Both sides are lowered, so the name match ignores case. The result is null when no
            // active row in that language matches, and the new object created above is then
            // discarded.
            objPages = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.IsActive == true && c.LanguageId == LanguageId).FirstOrDefault();

        }
        return objPages;
    }

    /// <summary>
    /// To fetch all active Cms_Menu.
    /// </summary>
    /// <returns>List of Cms_Menu.</returns>
    public List<Cms_Menu> FetchAllPages()
    {
        using (STPEntities objAirEntities = new STPEntities())
        {
            return objAirEntities.Cms_Menu.Where(c => c.IsActive == true).ToList();
        }
    }

    /// <summary>
    /// To check Cms_Menu keyname exists or not
    /// </summary>
    /// <param name="MenuName">MenuName contains menu name of Cms_Menu</param>
    /// <param name="Count">Count receives the number of Cms_Menu with this menu name</param>
    /// <returns></returns>
    public string IsKeyNameExists(string MenuName, ref int Count)
    {
        string val = "";
        try
        {
            STPEntities objAirEntities = new STPEntities();
            Cms_Menu objPages = new Cms_Menu();

            // The check for any active row with this name ignores case; the method returns
            // "MenuName" on a hit and an empty string otherwise.
            objPages = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == MenuName.ToLower() && c.IsActive == true).FirstOrDefault();

            if (objPages != null)
            {
                val = "MenuName";
                // Count uses a plain equality test over active and inactive rows, so its case
                // handling depends on the database collation; when no active match is found, Count
                // is left unchanged.
                Count = objAirEntities.Cms_Menu.Count(c => c.MenuName == MenuName);
            }
        }
        catch (Exception exp)
        { Log.Error("Error in IsKeyNameExists" + " " + "MenuName: " + MenuName + " " + "CMS.Cms_MenuBAL", exp); throw; }
        return val;
    }

    /// <summary>
    /// To descision page/tourcategory by keyname
    /// </summary>
    public Cms_Menu GetPagesByPageKeyName(string keyName)
    {
        Cms_Menu page = new Cms_Menu();
        STPEntities objAirEntities = new STPEntities();
        int LanguageId = 0;

        int x = 0;
        string val = "";
        // Further lookups run only when IsKeyNameExists found an active row; otherwise the empty
        // Cms_Menu created above is returned, not null.
        val = IsKeyNameExists(keyName, ref x);
        if (HttpContextHelper.Current.Session.GetString(En_Session.Language.ToString()) != null)
        {
            // The session value must be numeric, or Convert.ToInt32 throws.
            LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Language.ToString()));
            if (val == "MenuName")
            {
                page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                if (page == null)
                {
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuType.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                }
                else if (LanguageId != 1)
                {
                    // For a language other than 1, the row returned has a MenuType equal to the
                    // found row's MenuName and the session language. For example, key "about"
                    // finds the "About" row, and with language 2 the row with MenuType "about" and
                    // LanguageId 2 is returned, or null if there is none.
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuType.ToLower() == page.MenuName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                }
            }
        }
        else
        {
            // Without a session language, LanguageId stays 0, so the first query matches only rows
            // with LanguageId 0 and the second accepts any language.
            if (val == "MenuName")
            {
                page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                if (page == null)
                {
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                }
            }
        }


        return page;
    }

    /// <summary>
    /// To descision page/tourcategory by keyname
    /// </summary>
    public Cms_Menu GetPagesByPageKeyNameV1(string keyName)
    {
        Cms_Menu page = new Cms_Menu();
        STPEntities objAirEntities = new STPEntities();
        int LanguageId = 0;

        int x = 0;
        string val = "";
        // This follows GetPagesByPageKeyName, except that translated rows are matched by MenuName
        // rather than MenuType.
        val = IsKeyNameExists(keyName, ref x);
        if (HttpContextHelper.Current.Session.GetString(En_Session.Language.ToString()) != null)
        {
            LanguageId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Language.ToString()));
            if (val == "MenuName")
            {
                page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                if (page == null)
                {
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuType.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();

                }
                else if (HttpContextHelper.Current.Session.GetString(En_Session.MyFatoorah.ToString()) != null)
                {

                    int MyFatoorahLan = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.MyFatoorah.ToString()));
                    // When the second session entry is present, the row is re-fetched whenever its
                    // language differs from the session language, including language 1.
                    if (page.LanguageId != LanguageId)
                    {
                        page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == page.MenuName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                    }
                }
                else if (LanguageId != 1)
                {
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == page.MenuName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                }
            }
        }
        else
        {
            if (val == "MenuName")
            {
                page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.LanguageId == LanguageId && c.IsActive == true).FirstOrDefault();
                if (page == null)
                {
                    page = objAirEntities.Cms_Menu.Where(c => c.MenuName.ToLower() == keyName.ToLower() && c.IsActive == true).FirstOrDefault();
                }
            }
        }


        return page;
    }

    public JsonResult Is_Key_Available(string MenuName, int Cms_Menuid)
    {
        JsonResult printMessage;
        int availcode = 0;
        using (STPEntities objAirEntities = new STPEntities())
        {
            // If the row being edited already has this exact name, the name counts as available,
            // so saving a record under its own name passes. For example, editing Id 5 named "Home"
            // with "Home" gives a count of 1, which is reset to 0.
            availcode = objAirEntities.Cms_Menu.Count(c => c.MenuName == MenuName && c.Id == Cms_Menuid);
                if (availcode > 0)
                {
                    availcode = 0;
                }
                else
                {
                    // Otherwise any row with this exact name, active or not, makes the name
                    // unavailable.
                    availcode = objAirEntities.Cms_Menu.Count(c => c.MenuName == MenuName);
                }

        }
        // The result is JsonResult(true) when the name is free; otherwise it is the message
        // string.
        if (availcode == 0)
        {
            printMessage = new JsonResult(true);
        }
        else
        {
            printMessage = new JsonResult("Key Name is already used.");
        }
        return printMessage;
    }


    #endregion CUSTOM_METHODS
}
