/*
 * Admin-area controller for amendment status records. Index fills ViewBag with the sub-agency and
 * corporate lists, and the grid is filled from AmendmentStatusBL. ManageAmendmentStatus builds the
 * edit form, and SaveAmendmentStatus copies the posted model onto an AmendmentStatusMaster, then
 * inserts or updates it through AmendmentStatusMasterBL. The save, toggle and delete actions
 * return the plain string "true" on success and other text otherwise, so the caller must compare
 * the response body to "true" rather than rely on the HTTP status.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Users;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using MELTAFEN.Models;
using VALDEDOR;
using VALDEDOR.Air;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class AmendmentStatusController : AdminBaseController
    {
        /// <summary>
        /// Both lists are loaded before the view renders, and the view reads them through the
        /// ViewBag keys subAgency and Corporate.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            return View();
        }

        /// <summary>
        /// AppliedTo and CustomerId are passed unchanged as filters to the grid query.
        /// </summary>
        public JsonResult GetAmendmentStatusMasterData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            return AmendmentStatusBL.FetchGridData(grid, AppliedTo, CustomerId);
        }

        /// <summary>
        /// An AmendmentID of 0 means insert, and any other value updates that record; in both
        /// branches a null AmendmentType returns the prompt text and nothing is saved, although the
        /// mapping below has already run.
        /// </summary>
        public string SaveAmendmentStatus(AmendmentStatus amendmentStatus)
        {
            AmendmentStatusMaster objAmendmentStatusModel = new AmendmentStatusMaster();

            objAmendmentStatusModel.AmendmentType = amendmentStatus.AmendmentType;
            objAmendmentStatusModel.AmendmentDisplayName = amendmentStatus.AmendmentDisplayName;
            objAmendmentStatusModel.IsB2CAllowWithLogin = amendmentStatus.IsB2CAllowWithLogin;
            objAmendmentStatusModel.IsB2CAllowWithoutLogin = amendmentStatus.IsB2CAllowWithoutLogin;
            objAmendmentStatusModel.Subagencyids = amendmentStatus.SubagencyIds;
            objAmendmentStatusModel.Corporateids = amendmentStatus.CorporateIds;
            objAmendmentStatusModel.IsActive = amendmentStatus.IsActive;
            // Convert.ToInt32 turns a null value into 0; a value that cannot be converted throws
            // here, and this method has no try/catch.
            objAmendmentStatusModel.AmendmentTypeID = Convert.ToInt32(amendmentStatus.AmendmentTypeID);

            if (amendmentStatus.AmendmentID == 0)
            {
                if (amendmentStatus.AmendmentType != null)
                {
                    AmendmentStatusMasterBL.Insert(objAmendmentStatusModel);
                    return "true";
                }
                else
                {
                    return "Please insert data...";
                }
            }
            else
            {
                if (amendmentStatus.AmendmentType != null)
                {
                    // The ID is copied only on update, so an inserted entity keeps its default
                    // AmendmentID.
                    objAmendmentStatusModel.AmendmentID = amendmentStatus.AmendmentID;
                    AmendmentStatusMasterBL.Update(objAmendmentStatusModel);
                    return "true";
                }
                else
                {
                    return "Please insert data...";
                }
            }
        }

        /// <summary>
        /// Id 0 gives a blank form; a null Id is not equal to 0, so it takes the edit branch and
        /// Convert.ToInt32 turns it into 0 before FetchById.
        /// </summary>
        public ActionResult ManageAmendmentStatus(int? Id)
        {
            if (Id == 0)
            {
                AmendmentStatus objamendmentstatus = new AmendmentStatus();

                return View("_ManageAmendmentStatus", objamendmentstatus);
            }
            else
            {
                AmendmentStatusMaster objamendmentstatus = AmendmentStatusMasterBL.FetchById(Convert.ToInt32(Id));
                AmendmentStatus objamendmentstatus1 = new AmendmentStatus();
                ViewBag.AmendmentID = objamendmentstatus.AmendmentID;
                // Null ID lists are replaced with "" so the form always receives a string for
                // SubagencyIds and CorporateIds.
                if (objamendmentstatus.Subagencyids != null)
                {
                    objamendmentstatus1.SubagencyIds = objamendmentstatus.Subagencyids;
                }
                else
                {
                    objamendmentstatus1.SubagencyIds = "";
                }
                if (objamendmentstatus.Corporateids != null)
                {
                    objamendmentstatus1.CorporateIds = objamendmentstatus.Corporateids;
                }
                else
                {
                    objamendmentstatus1.CorporateIds = "";
                }

                // ViewBag.AmendmentID and ViewBag.ServiceId both hold the loaded record's
                // AmendmentID.
                ViewBag.ServiceId = objamendmentstatus.AmendmentID;

                objamendmentstatus1.AmendmentID = objamendmentstatus.AmendmentID;
                objamendmentstatus1.AmendmentType = objamendmentstatus.AmendmentType;
                objamendmentstatus1.IsB2CAllowWithLogin = objamendmentstatus.IsB2CAllowWithLogin;
                objamendmentstatus1.IsB2CAllowWithoutLogin = objamendmentstatus.IsB2CAllowWithoutLogin;
                objamendmentstatus1.IsActive = objamendmentstatus.IsActive;
                objamendmentstatus1.AmendmentDisplayName = objamendmentstatus.AmendmentDisplayName;
                objamendmentstatus1.AmendmentTypeID = Convert.ToInt32(objamendmentstatus.AmendmentTypeID);
                return View("_ManageAmendmentStatus", objamendmentstatus1);
            }
        }

        /// <summary>
        /// Exceptions from the business layer are caught and their message is returned as the
        /// response text instead of "true".
        /// </summary>
        public string ChangeAmendmentActivationStatus(bool Status, int AmendmentID)
        {
            try
            {
                AmendmentStatusBL.ChangeAmendmentActivationStatus(Status, AmendmentID);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string ChangeB2CAllowWithLoginStatus(bool Status, int AmendmentID)
        {
            try
            {
                AmendmentStatusBL.ChangeB2CAllowWithLoginStatus(Status, AmendmentID);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string ChangeB2CAllowWithoutLoginStatus(bool Status, int AmendmentID)
        {
            try
            {
                AmendmentStatusBL.ChangeB2CAllowWithoutLoginStatus(Status, AmendmentID);

                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Deletion is refused while GetBookingModificationRequest returns any rows for this ID;
        /// the check and the delete are separate calls.
        /// </summary>
        public string DeleteAmendmentStatus(int AmendmentID)
        {
            try
            {
                var data = AmendmentStatusBL.GetBookingModificationRequest(AmendmentID);
                if (data.Count > 0)
                {
                    return "This Data Used In Another Table";
                }
                else
                {
                    AmendmentStatusMasterBL.Delete(AmendmentID);
                    return "true";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
    }
}
