/*
 * Serves the admin screens for visa status records: a list page, a JSON grid feed, a create/edit
 * form, a save action and a delete action, each handing storage work to VisaStatusMasterBL. The
 * form action copies a stored VisaStatusMaster onto a VisaStatusMasterModel for the view, and the
 * save action copies the posted model back before writing it. VisaStatusId is the switch
 * throughout: zero means a new record, any other value an existing one.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Visa;
using MELTAFEN.Models;
using TalviNex.AdminModel;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaStatusMasterController : Classes.AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Passes the grid paging and sorting settings and the Id through unchanged, and returns
        /// the JsonResult that FetchGridData builds.
        /// </summary>
        public JsonResult GetVisaStatusData(TalviNex.GridSettings grid, string Id)
        {
            return VisaStatusMasterBL.FetchGridData(grid, Id);
        }

        public ActionResult manageVisaStatusMaster(int Id)
        {
            // An Id of zero renders the shared form with an empty model, which gives the add
            // screen, and skips the database lookup.
            if (Id == 0)
            {
                var objVisa = new VisaStatusMasterModel();
                return View("manageVisaStatusMaster", objVisa);
            }
            else
            {
                var result = VisaStatusMasterBL.FetchById(Id);
                // Copies every stored field, audit fields included, because SaveVisaStatus
                // rebuilds the entity only from the values in the posted model.
                var objVisa = new VisaStatusMasterModel()
                {
                    VisaStatusId = result.VisaStatusId,
                    SystemStatus = result.SystemStatus,
                    VMSStatus = result.VMSStatus,
                    VMSGenericId = result.VMSGenericId,
                    StatusCode = result.StatusCode,
                    VMSGenericCode = result.VMSGenericCode,
                    CreatedBy = result.CreatedBy,
                    CreatedOn = result.CreatedOn,
                    ModifiedBy = result.ModifiedBy,
                    ModifiedOn = result.ModifiedOn,
                    CreatedIPAddress = result.CreatedIPAddress,
                    ModifiedIPAddress = result.ModifiedIPAddress
                };
                return View("manageVisaStatusMaster", objVisa);
            }
        }

        [HttpPost]
        public ActionResult SaveVisaStatus(VisaStatusMasterModel objVisaStatus)
        {
            if (ModelState.IsValid)
            {
                // The three duplicate checks run in order and stop at the first clash. An empty or
                // null value skips its check, and each check also receives the current
                // VisaStatusId.
                if (!string.IsNullOrEmpty(objVisaStatus.SystemStatus))
                {
                    if (VisaStatusMasterBL.CheckIfSystemStatusExists(objVisaStatus.SystemStatus, objVisaStatus.VisaStatusId))
                    {
                        // The error goes into TempData, and the form is shown again with the
                        // posted values rather than redirecting.
                        TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.SystemStatusalreadyexist", true, "B2B");
                        return View("manageVisaStatusMaster", objVisaStatus);
                    }
                }

                if (!string.IsNullOrEmpty(objVisaStatus.VMSStatus))
                {
                    if (VisaStatusMasterBL.CheckIfVMSStatusExists(objVisaStatus.VMSStatus, objVisaStatus.VisaStatusId))
                    {
                        TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.VMSStatusalreadyexist", true, "B2B");
                        return View("manageVisaStatusMaster", objVisaStatus);
                    }
                }
                if (!string.IsNullOrEmpty(objVisaStatus.StatusCode))
                {
                    if (VisaStatusMasterBL.CheckIfStatusCodeExists(objVisaStatus.StatusCode, objVisaStatus.VisaStatusId))
                    {
                        TempData["errormsg"] = TalviNex.Resources.GetResourceString("Admin.Error.StatusCodealreadyexist", true, "B2B");
                        return View("manageVisaStatusMaster", objVisaStatus);
                    }
                }
                VisaStatusMaster _visaStatus = new VisaStatusMaster
                {
                    VisaStatusId = objVisaStatus.VisaStatusId,
                    SystemStatus = objVisaStatus.SystemStatus,
                    VMSStatus = objVisaStatus.VMSStatus,
                    VMSGenericId = objVisaStatus.VMSGenericId,
                    VMSGenericCode = objVisaStatus.VMSGenericCode,
                    StatusCode = objVisaStatus.StatusCode,
                    CreatedBy = objVisaStatus.CreatedBy,
                    CreatedOn = objVisaStatus.CreatedOn,
                    ModifiedBy = objVisaStatus.ModifiedBy,
                    ModifiedOn = objVisaStatus.ModifiedOn,
                    CreatedIPAddress = objVisaStatus.CreatedIPAddress,
                    ModifiedIPAddress = objVisaStatus.ModifiedIPAddress
                };
                try
                {
                    // Insert or Update is chosen by the id. For example, 0 calls Insert and shows
                    // the "added" message, while 7 calls Update and shows the "updated" message.
                    if (_visaStatus.VisaStatusId == 0)
                    {
                        VisaStatusMasterBL.Insert(_visaStatus);
                        // The success message is set only after the call returns, so a failed
                        // write never shows it.
                        TempData["successmsg"] = "Visa Status is added successfully.";
                    }
                    else
                    {
                        VisaStatusMasterBL.Update(_visaStatus);
                        TempData["successmsg"] = "Visa Status is updated successfully.";
                    }
                }
                catch (Exception)
                {
                    // Any exception is reduced to a generic model error with an empty key, and the
                    // form is shown again with the user's input intact.
                    ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                    return View("manageVisaStatusMaster", objVisaStatus);
                }

                // Redirects so the success message in TempData is available to the Index page on
                // the next request.
                return RedirectToAction("Index");
            }
            // If ModelState is invalid, nothing is checked or written, and the form is shown again
            // with the posted values.
            return View("manageVisaStatusMaster", objVisaStatus);
        }

        [HttpPost]
        public string DeleteVisaStatus(int Id)
        {
            // Returns the plain string "true" on success and the exception text on failure, so the
            // caller must compare the response text to tell the two apart.
            try
            {
                VisaStatusMasterBL.Delete(Id);
                return "true";
            }
            catch (Exception er)
            {
                return er.Message;
            }
        }

    }
}
