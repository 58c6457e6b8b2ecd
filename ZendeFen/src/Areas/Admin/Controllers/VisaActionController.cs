/*
 * Serves the admin screens for visa links, each tying an action visa type and an action to a
 * target visa type plus a comma-joined list of further target types. Index renders the page whose
 * grid pulls rows from GetVisaActionData. manageVisaAction loads a blank model for Id 0 or maps a
 * stored record into VisaActionModel. SaveVisaAction posts that model back, stops on duplicates
 * through VisaActionBL.Exists, inserts or updates depending on whether Id is 0, then redirects to
 * Index. CheckExistingVisaActionType runs the same duplicate lookup for callers that want a JSON
 * answer before posting, and the status and delete actions answer with the string "true" or an
 * exception message.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using VALDEDOR.Visa;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaActionController : AdminBaseController
    {
        // GET: Admin/VisaAction
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Paging, sorting and filtering arrive in GridSettings and are handed to
        /// VisaActionBL.FetchGridData with the Id string, which builds the JSON.
        /// </summary>
        public JsonResult GetVisaActionData(GridSettings grid, string Id)
        {
            return VisaActionBL.FetchGridData(grid, Id);
        }

        public ActionResult manageVisaAction(int Id)
        {
            // The view gets two lists: VisaTypeList as anonymous Id/Name pairs, and TargetVisaType
            // as the full entity list; SaveVisaAction refills both when it redisplays the form for
            // invalid or duplicate input.
            ViewBag.VisaTypeList = VisaTypeMasterBL.FetchActiveVisa()
            .Select(v => new { Id = v.VisaTypeId, Name = v.VisaType })
            .ToList();

            ViewBag.TargetVisaType = VisaTypeMasterBL.FetchActiveVisa();



            // Id 0 means a new link, so an empty model is shown and its Id stays 0, which makes
            // SaveVisaAction insert rather than update.
            if (Id == 0)
            {
                VisaActionModel model = new VisaActionModel();
                return View("manageVisaAction", model);
            }
            else
            {
                VisaAction objVisaAction = VisaActionBL.FetchById(Id);
                VisaActionModel vammodel = new VisaActionModel
                {
                    Id = objVisaAction.Id,
                    ActionVisaType = objVisaAction.ActionVisaType,
                    VisaAction = objVisaAction.Action,
                    TargetVisaType = objVisaAction.TargetVisaType,
                    CreatedBy = objVisaAction.CreatedBy,
                    CreatedOn = objVisaAction.CreatedOn,
                    ModifiedBy = objVisaAction.ModifiedBy,
                    ModifiedOn = objVisaAction.ModifiedOn,
                    CreatedIPAddress = objVisaAction.CreatedIPAddress,
                    ModifiedIPAddress = objVisaAction.ModifiedIPAddress,
                    IsActive = Convert.ToBoolean(objVisaAction.IsActive),
                };

                // The stored target list is one comma-joined string; "3,7" splits into ["3","7"]
                // for TargetVisaTypenew, which stays unset when the string is null or empty.
                List<string> temp = new List<string>();
                if (!string.IsNullOrEmpty(objVisaAction.TargetVisaTypelist))
                {
                    temp.AddRange(objVisaAction.TargetVisaTypelist.Split(','));
                }
                if (temp.Count() > 0)
                {
                    vammodel.TargetVisaTypenew = temp.ToArray();
                }
                return View("manageVisaAction", vammodel);
            }
        }

        [HttpPost]
        public ActionResult SaveVisaAction(VisaActionModel objvisaAction)
        {
            // An invalid post returns the form with the ViewBag lists refilled, like the
            // duplicate branch below.
            if (!ModelState.IsValid)
            {
                ViewBag.VisaTypeList = VisaTypeMasterBL.FetchActiveVisa()
            .Select(v => new { Id = v.VisaTypeId, Name = v.VisaType })
            .ToList();

                ViewBag.TargetVisaType = VisaTypeMasterBL.FetchActiveVisa();
                return View("manageVisaAction", objvisaAction);
            }

            // GetValueOrDefault turns a missing visa type into 0 before the lookup, and the
            // record's own Id is passed along with the type pair and action.
            if (VisaActionBL.Exists(
                objvisaAction.ActionVisaType.GetValueOrDefault(),
                objvisaAction.TargetVisaType.GetValueOrDefault(),
                objvisaAction.VisaAction,
                objvisaAction.Id))
            {
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.Visaactionalreadyexist", true, "B2B");

                ViewBag.VisaTypeList = VisaTypeMasterBL.FetchActiveVisa()
            .Select(v => new { Id = v.VisaTypeId, Name = v.VisaType })
            .ToList();

                ViewBag.TargetVisaType = VisaTypeMasterBL.FetchActiveVisa();
                return View("manageVisaAction", objvisaAction);
            }

            // The selected TargetVisaTypenew entries are joined back with commas, so ["3","7"] is
            // stored as "3,7" and no selection as an empty string.
            VisaAction _va = new VisaAction
            {
                Id = objvisaAction.Id,
                ActionVisaType = objvisaAction.ActionVisaType,
                Action = objvisaAction.VisaAction,
                TargetVisaType = objvisaAction.TargetVisaType,
                CreatedBy = objvisaAction.CreatedBy,
                CreatedOn = objvisaAction.CreatedOn,
                ModifiedBy = objvisaAction.ModifiedBy,
                ModifiedOn = objvisaAction.ModifiedOn,
                CreatedIPAddress = objvisaAction.CreatedIPAddress,
                ModifiedIPAddress = objvisaAction.ModifiedIPAddress,
                IsActive = objvisaAction.IsActive,
                TargetVisaTypelist = string.Join(",", objvisaAction.TargetVisaTypenew ?? Array.Empty<string>()) // Join visa types into a string
            };

            try
            {
                // Id 0 inserts and any other Id updates; the success message rides in TempData
                // across the redirect to Index.
                if (_va.Id == 0)
                {
                    VisaActionBL.Insert(_va);
                    TempData["successmsg"] = "Visa Link is added successfully.";
                }
                else
                {
                    VisaActionBL.Update(_va);
                    TempData["successmsg"] = "Visa Link is updated successfully.";
                }
            }
            catch (Exception)
            {
                // A failed insert or update keeps the form on screen with a general model error
                // instead of redirecting.
                ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                return View("manageVisaAction", objvisaAction);
            }

            return RedirectToAction("Index");
        }



        [HttpGet]
        public JsonResult CheckExistingVisaActionType(int actionVisaType, int targetVisaType, string visaAction, int id = 0)
        {
            // A missing action type or a blank action is rejected without a lookup; targetVisaType
            // is not checked here, so 0 reaches Exists.
            if (actionVisaType <= 0 || string.IsNullOrWhiteSpace(visaAction))
            {
                return Json(new { isUnique = false, errorMessage = "Invalid input parameters." });
            }

            bool exists = VisaActionBL.Exists(actionVisaType, targetVisaType, visaAction, id);

            return Json(new
            {
                isUnique = !exists,
                errorMessage = exists ? "This Visa Link Type already exists." : "Valid entry."
            });
        }



        /// <summary>
        /// The response body is the literal string "true" on success, otherwise the exception
        /// message.
        /// </summary>
        public string ChangeVisaActionActivationStatus(bool Status, int Id)
        {
            try
            {
                VisaActionBL.ChangeVisaActionActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        [HttpPost]
        public string DeleteVisaAction(int Id)
        {
            try
            {
                // Same string contract as the status change: "true" after the delete, or the
                // exception message.
                VisaActionBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
