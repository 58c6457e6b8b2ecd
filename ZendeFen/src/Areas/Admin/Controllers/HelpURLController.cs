/*
 * Admin pages for maintaining contextual help entries, each tying a page URL to a comma-separated
 * list of user-group types. Index renders the grid, which loads its rows through Fetch_GridData.
 * ManageHelpURL returns the edit partial along with a role checkbox list. SaveHelpURL and
 * DeleteHelpURL reply with the plain string "true", "false" or an exception message, and the
 * client must interpret that string.
 */
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class HelpURLController : AdminBaseController
    {
        #region Index ************************************************

        public ActionResult Index()
        {
            return View("Index");
        }

        public JsonResult Fetch_GridData(GridSettings grid)
        {
            return HelpURLBAL.Fetch_GridData(grid);
        }

        public ActionResult ManageHelpURL(int HelpURLId)
        {
            // The checkbox options are every distinct group type across all user groups, sorted
            // alphabetically.
            List<string> groupTypeArr = UserGroupBL.FetchAll().Select(s => s.GroupType).Distinct().OrderBy(o => o).ToList();

            // An Id of 0 means a new entry, so a blank model is shown and no role is pre-checked.
            if (HelpURLId == 0)
            {
                ViewBag.GroupType = Helper.GetStringCheckBoxList(null, "Roles", groupTypeArr, 350, 110);
                return PartialView("ManageHelpURL", new HelpURL());
            }
            else
            {
                HelpURL objHelpURL=HelpURLBAL.FetchById(HelpURLId);
                // Stored roles are split on commas to pre-check boxes, so "SA,DA" checks SA and
                // DA. Null roles are treated as an empty string.
                ViewBag.GroupType = Helper.GetStringCheckBoxList((objHelpURL.Roles == null ? "" : objHelpURL.Roles).Split(new char[] { ',' }).ToList(), "Roles", groupTypeArr, 350,110);
                return PartialView("ManageHelpURL", objHelpURL);
            }
        }

        public string DeleteHelpURL(int HelpURLId)
        {
            try
            {
                HelpURL objHelpURL = HelpURLBAL.FetchById(HelpURLId);
                // An unknown Id returns "false" instead of throwing.
                if (objHelpURL != null)
                {
                    HelpURLBAL.Delete(HelpURLId);
                    return "true";
                }
                else
                    return "false";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string SaveHelpURL(HelpURL objHelpURL)
        {
            try
            {

                if (objHelpURL.HelpURLId == 0)
                {
                    // Only inserts are checked for an existing entry with the same PageURL and
                    // Roles. A duplicate makes the method return "URLExist" through the catch,
                    // while updates skip this check.
                    HelpURL objHelpURL1 = HelpURLBAL.IsUrlExist(objHelpURL.PageURL, objHelpURL.Roles);
                    if (objHelpURL1 != null)
                        throw new Exception("URLExist");
                    
                        HelpURLBAL.Insert(objHelpURL);
                        // The message is kept in TempData so the next request can show it.
                        TempData["successmsg"] = "Contextual Help Successfully Added";
                    
                }
                else
                {
                    HelpURLBAL.Update(objHelpURL);
                    TempData["successmsg"] = "Contextual Help Successfully Updated";
                
                }
                return "true";

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion
    }
}
