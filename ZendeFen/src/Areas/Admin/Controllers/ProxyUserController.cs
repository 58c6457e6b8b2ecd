/*
 * Admin-area MVC controller that lists, edits, saves, toggles and deletes proxy-user records, each
 * pairing a user with a proxy user over a date range, and leaves storage to ProxyUserBL. The edit
 * form shows each user as "DisplayName-UserId". ManageProxyUser builds that text when a record is
 * loaded, and SaveProxyUser parses the trailing number back out before it validates and stores the
 * record. Status changes and deletes return plain strings, "true" on success or the exception
 * message on failure, so the calling page must compare against that text.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using TalviNex.AdminModel;
using VALDEDOR;
using MELTAFEN.Models;
using ZentaVik;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ProxyUserController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Grid paging and filtering are passed straight through to ProxyUserBL, which builds the
        /// JSON result.
        /// </summary>
        public JsonResult GetProxyUserGridData(GridSettings grid)
        {
            return ProxyUserBL.FetchGridData(grid);
        }

        /// <summary>
        /// An id of 0 opens an empty form for a new record; any other id loads that record and maps
        /// it onto the form model.
        /// </summary>
        public IActionResult ManageProxyUser(int id = 0)
        {
            if (id == 0)
            {
                ProxyUserMasterModel model = new ProxyUserMasterModel();
                return View("ManageProxyUser", model);
            }
            else
            {
                ProxyUserMaster proxumaster = ProxyUserBL.FetchById(id);

                ProxyUserMasterModel model1 = new ProxyUserMasterModel();

                string UserName = "", ProxyUserName = "";

                // A user id of zero or below, or a user lookup that returns null, leaves the
                // display text empty; for example DisplayName "Ann" with UserId 17 becomes
                // "Ann-17".
                if (proxumaster.UserId > 0)
                {
                    var User = VALDEDOR.Users.UsersBL.FetchUserByUserId(proxumaster.UserId.ToInt());
                    if (User != null)
                        UserName = User.DisplayName + "-" + User.UserId;
                }

                if (proxumaster.ProxyUserId > 0)
                {
                    var ProxyUser = VALDEDOR.Users.UsersBL.FetchUserByUserId(proxumaster.ProxyUserId.ToInt());
                    if (ProxyUser != null)
                        ProxyUserName = ProxyUser.DisplayName + "-" + ProxyUser.UserId;
                }

                model1.Id = proxumaster.Id;
                model1.UserId = UserName;
                model1.ProxyUserId = ProxyUserName;
                model1.FromDate = proxumaster.FromDate;
                model1.ToDate = proxumaster.ToDate;
                model1.IsActive = Convert.ToBoolean(proxumaster.IsActive);
                model1.CreatedBy = proxumaster.CreatedBy;
                model1.CreatedOn = proxumaster.CreatedOn;
                model1.ModifiedBy = proxumaster.ModifiedBy;
                model1.ModifiedOn = proxumaster.ModifiedOn;
                model1.CreatedIPAddress = proxumaster.CreatedIPAddress;
                model1.ModifiedIPAddress = proxumaster.ModifiedIPAddress;

                return View("ManageProxyUser", model1);
            }
        }

        [HttpPost]
        public IActionResult SaveProxyUser(ProxyUserMasterModel model)
        {
            // A failed model validation redisplays the form with the submitted values and skips
            // all saving.
            if (!ModelState.IsValid)
            {
                return View("ManageProxyUser", model);
            }

            try
            {
                int UserId = 0, ProxyUserId = 0;

                if (!string.IsNullOrEmpty(model.UserId))
                {
                    // Only the last hyphen-separated part is parsed, so "Mary-Jo-42" splits into
                    // three parts and yields 42. If the text has no hyphen, or its last part is
                    // not a number, the field keeps the raw text.
                    string[] userParts = model.UserId.Split('-');
                    if (userParts.Length > 1 && int.TryParse(userParts[userParts.Length - 1], out UserId))
                    {
                        model.UserId = UserId.ToString();
                    }
                }

                if (!string.IsNullOrEmpty(model.ProxyUserId))
                {
                    string[] proxyParts = model.ProxyUserId.Split('-');
                    if (proxyParts.Length > 1 && int.TryParse(proxyParts[proxyParts.Length - 1], out ProxyUserId))
                    {
                        model.ProxyUserId = ProxyUserId.ToString();
                    }
                }

                // The comparison runs on the normalised strings, so "Ann-17" and "Ann-17" both
                // become "17" and are rejected as the same person.
                if (model.UserId == model.ProxyUserId)
                {
                    TempData["errormsg"] = Resources.GetResourceString("Admin.Error.ProxyUser&UserSame", true, "B2B");
                    return View("ManageProxyUser", model);
                }

                // The current Id is passed along with both users and the date range to the
                // duplicate check.
                if (ProxyUserBL.Exists(model.UserId, model.ProxyUserId, Convert.ToDateTime(model.FromDate), Convert.ToDateTime(model.ToDate), model.Id))
                {
                    TempData["errormsg"] = Resources.GetResourceString("Admin.Error.ProxyUserSetupexist", true, "B2B");
                    return View("ManageProxyUser", model);
                }

                ProxyUserMaster proxyusermaster = new ProxyUserMaster
                {
                    Id = model.Id,
                    UserId = model.UserId.ToInt(),
                    ProxyUserId = model.ProxyUserId.ToInt(),
                    FromDate = model.FromDate,
                    ToDate = model.ToDate,
                    IsActive = model.IsActive,
                    ModifiedOn = System.DateTime.Now,
                    ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name,
                    ModifiedIPAddress = Utility.GetClientIPAddress()
                };

                // Creation fields are set only for new records; an update sends only the modified
                // fields filled here.
                if (model.Id == 0)
                {
                    proxyusermaster.CreatedOn = System.DateTime.Now;
                    proxyusermaster.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    proxyusermaster.CreatedIPAddress = Utility.GetClientIPAddress();

                    ProxyUserBL.Insert(proxyusermaster);
                    TempData["successmsg"] = "Proxy User record added successfully.";
                }
                else
                {
                    ProxyUserBL.Update(proxyusermaster);
                    TempData["successmsg"] = "Proxy User record updated successfully.";
                }

                // Redirecting instead of rendering keeps the TempData success message available
                // for the Index page.
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                // The exception text is appended to a model-level error, and the form is shown
                // again with the user's input.
                ModelState.AddModelError("", "An error occurred while saving. " + ex.Message);
                return View("ManageProxyUser", model);
            }
        }

        /// <summary>
        /// Callers receive the literal string "true" on success; any failure returns the exception
        /// message in its place.
        /// </summary>
        public string ChangeActivationStatus(bool status, int id)
        {
            try
            {
                ProxyUserBL.ChangeActivationStatus(status, id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Follows the same string contract as ChangeActivationStatus: "true" or the exception
        /// message.
        /// </summary>
        public string DeleteProxyUser(int id)
        {
            try
            {
                ProxyUserBL.Delete(id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
