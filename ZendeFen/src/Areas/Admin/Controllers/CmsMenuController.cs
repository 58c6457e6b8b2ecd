/*
 * Admin-area MVC controller that lists, edits, deletes and toggles CMS menu entries through
 * Cms_MenuBAL. The grid page loads its rows through GetPagesData; ManageMenus copies a stored
 * Cms_Menu into the CMSMenu view model for the form, and ManageMenu copies the posted model back
 * field by field before adding or editing. The small string-returning actions answer client-side
 * calls and report success as the text "true". Each action creates its own Cms_MenuBAL, so nothing
 * is shared between requests except the TempData messages carried to the next page.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.CMS;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using System;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CmsMenuController : Controller
    {
        public ActionResult Index()
        {
            return View("Index");
        }
        public JsonResult GetPagesData(GridSettings grid)
        {
            // Grid paging, sorting and filtering come from the bound GridSettings, and the JSON is
            // built entirely by the business layer.
            return new Cms_MenuBAL().FetchPagesData(grid);
        }
        /// <summary>
        /// Id 0 opens an empty form for a new menu; any other Id loads that record, so an unknown
        /// Id depends on what FetchById returns.
        /// </summary>
        public ActionResult ManageMenus(int Id = 0)
        {
            ViewBag.Language = new Cms_MenuBAL().FetchLanguage();
            // The reference list used for the parent dropdown is fetched with fixed arguments
            // here, while the post action refetches it using the posted reference and language.
            ViewBag.Reference = new Cms_MenuBAL().FetchCmsMenu(0, 1);
            Cms_Menu objCms_Menu = new Cms_Menu();
            CMSMenu cmsMenu = new CMSMenu();
            if (Id == 0)
            {
                // New menus start inactive, so they stay hidden until they are switched on
                // explicitly.
                cmsMenu.IsActive = false;
            }
            else
            {
                objCms_Menu = Cms_MenuBAL.FetchById(Id);
                cmsMenu.Id = objCms_Menu.Id;
                cmsMenu.LanguageId = objCms_Menu.LanguageId;
                cmsMenu.MenuType = objCms_Menu.MenuType;
                cmsMenu.MenuName = objCms_Menu.MenuName;
                cmsMenu.URL = objCms_Menu.URL;
                cmsMenu.DisplayOrder = objCms_Menu.DisplayOrder;
                cmsMenu.ReferenceId = objCms_Menu.ReferenceId;
                cmsMenu.IsMobile = objCms_Menu.IsMobile;
                cmsMenu.IsSystem = objCms_Menu.IsSystem;
                cmsMenu.IsActive = objCms_Menu.IsActive;
                cmsMenu.NavigationType = objCms_Menu.NavigationType;
                cmsMenu.CreatedOn = objCms_Menu.CreatedOn;
                cmsMenu.CreatedBy = objCms_Menu.CreatedBy;
                cmsMenu.ModifiedOn = objCms_Menu.ModifiedOn;
                cmsMenu.ModifiedBy = objCms_Menu.ModifiedBy;
                cmsMenu.SSOAccessKey = objCms_Menu.SSOAccessKey;
                if (!string.IsNullOrEmpty(objCms_Menu.UserGroups))
                {
                    // User groups are stored as one '#'-separated string, for example "2#5"
                    // becomes the array ["2", "5"] for the multi-select; a null or empty string
                    // leaves UserGroupList unset.
                    cmsMenu.UserGroupList = objCms_Menu.UserGroups.Split("#", StringSplitOptions.None).ToArray();
                }
            }
            return View("ManageMenu", cmsMenu);
        }
        /// <summary>
        /// Handles both create and update: Id 0 means add, any other value means edit, and success
        /// redirects to the grid.
        /// </summary>
        public ActionResult ManageMenu(CMSMenu objCMSMenu)
        {
            try
            {
                Cms_Menu cms_Menu = new Cms_Menu();
                cms_Menu.Id = objCMSMenu.Id;
                cms_Menu.LanguageId = objCMSMenu.LanguageId;
                cms_Menu.MenuType = objCMSMenu.MenuType;
                cms_Menu.MenuName = objCMSMenu.MenuName;
                cms_Menu.URL = objCMSMenu.URL;
                cms_Menu.DisplayOrder = objCMSMenu.DisplayOrder;
                cms_Menu.ReferenceId = objCMSMenu.ReferenceId;
                cms_Menu.IsMobile = objCMSMenu.IsMobile;
                cms_Menu.IsSystem = objCMSMenu.IsSystem;
                cms_Menu.IsActive = objCMSMenu.IsActive;
                cms_Menu.NavigationType = objCMSMenu.NavigationType;
                cms_Menu.CreatedOn = objCMSMenu.CreatedOn;
                cms_Menu.CreatedBy = objCMSMenu.CreatedBy;
                cms_Menu.ModifiedOn = objCMSMenu.ModifiedOn;
                cms_Menu.ModifiedBy = objCMSMenu.ModifiedBy;
                cms_Menu.SSOAccessKey = objCMSMenu.SSOAccessKey;
                if (objCMSMenu.UserGroupList != null && objCMSMenu.UserGroupList.Count() > 0)
                {
                    // Reverses the split done in ManageMenus, for example ["2", "5"] becomes
                    // "2#5"; with no groups selected UserGroups keeps its default value.
                    cms_Menu.UserGroups = string.Join("#", objCMSMenu.UserGroupList);
                }
                Cms_Menu languageMenu = new Cms_Menu();
                languageMenu.LanguageId = cms_Menu.LanguageId;
                // Convert.ToInt32 turns a null ReferenceId into 0, so a menu without a parent uses
                // the top-level reference list.
                ViewBag.Reference = new Cms_MenuBAL().FetchCmsMenu(Convert.ToInt32(cms_Menu.ReferenceId), languageMenu.LanguageId);
                if (cms_Menu.MenuName != null)
                {
                    // Whenever a name is posted, navigation type and system flag are forced to
                    // these values whatever the form sent, and a missing parent becomes 0.
                    cms_Menu.NavigationType = "Header";
                    cms_Menu.IsSystem = false;
                    if (!cms_Menu.ReferenceId.HasValue)
                    {
                        cms_Menu.ReferenceId = 0;
                    }
                }
                if (cms_Menu.Id == 0)
                {
                    new Cms_MenuBAL().Add(cms_Menu);
                    TempData["successmsg"] = "Menu is added successfully.";
                }
                else
                {
                    new Cms_MenuBAL().Edit(cms_Menu);
                    TempData["successmsg"] = "Menu is updated successfully.";
                }
            }
            catch (Exception ex)
            {
                // On failure the posted model is shown again with the exception text, and the
                // language list is reloaded because ViewBag does not survive the request.
                TempData["errormsg"] = ex.Message;
                ViewBag.Language = new Cms_MenuBAL().FetchLanguage();
                return View(objCMSMenu);
            }
            return RedirectToAction("Index");
        }
        public string DeletePages(int Id)
        {
            try
            {
                new Cms_MenuBAL().Delete(Id);
                // The client treats the literal "true" as success; any other text is the exception
                // message to display.
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public string ChangePagesActivation(int Id, bool status)
        {
            try
            {
                // Fetches the full record and saves it back with one flag changed, so every other
                // column keeps its stored value.
                Cms_Menu cms_Menu = Cms_MenuBAL.FetchById(Id);
                cms_Menu.IsActive = status;
                new Cms_MenuBAL().Edit(cms_Menu);
                return "true";
            }
            catch (Exception ex)
            {
                // Because the response is only "false", the message goes into TempData so the next
                // rendered page can show it.
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }
        public string ChangeMobileActivation(int Id, bool status)
        {
            try
            {
                Cms_Menu cms_Menu = Cms_MenuBAL.FetchById(Id);
                cms_Menu.IsMobile = status;
                new Cms_MenuBAL().Edit(cms_Menu);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }
        public string ChangeSystemActivation(int Id, bool status)
        {
            try
            {
                Cms_Menu cms_Menu = Cms_MenuBAL.FetchById(Id);
                cms_Menu.IsSystem = status;
                new Cms_MenuBAL().Edit(cms_Menu);
                return "true";
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message;
                return "false";
            }
        }
    }
}
