/*
 * Admin-area controller for amendment types: an index page, grid data from AmendmentTypeBL, a
 * create/edit form, and a post that saves through AmendmentTypeBL. SaveAmendmentType validates the
 * model, rejects duplicates, copies the view model field by field into an AmendmentTypeMaster,
 * then inserts or updates it. On success it stores a TempData message and redirects to Index; on
 * any failure it shows the form again with the posted values. The activation and delete actions
 * return "true" or the exception message as plain text.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Visa;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using MELTAFEN.Models;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class AmendmentTypeController : AdminBaseController
    {
        // ================= Index =================
        public ActionResult Index()
        {
            return View();
        }

        // ================= Grid Data =================
        public JsonResult GetAmendmentTypeData(GridSettings grid)
        {
            return AmendmentTypeBL.FetchGridData(grid);
        }

        // ================= Create / Edit View =================
        public ActionResult manageAmendmentType(int Id)
        {
            // Id 0 gives an empty model for creating; any other Id is loaded with FetchById and
            // copied into the view model.
            if (Id == 0)
            {
                AmendmentTypeModel model = new AmendmentTypeModel();
                return View(nameof(manageAmendmentType), model);
            }
            else
            {
                AmendmentTypeMaster data = AmendmentTypeBL.FetchById(Id);

                // Audit fields are copied too, so they travel through the form and come back to
                // SaveAmendmentType; a null IsActive on the entity becomes false.
                AmendmentTypeModel model = new AmendmentTypeModel
                {
                    AmendmentId = data.AmendmentId,
                    ServiceType = data.ServiceType,
                    Name = data.Name,
                    IsActive = data.IsActive ?? false,
                    IsDeleted = data.IsDeleted,
                    CreatedBy = data.CreatedBy,
                    CreatedOn = data.CreatedOn,
                    ModifiedBy = data.ModifiedBy,
                    ModifiedOn = data.ModifiedOn,
                    CreatedIPAddress = data.CreatedIPAddress,
                    ModifiedIPAddress = data.ModifiedIPAddress
                };

                return View(nameof(manageAmendmentType), model);
            }
        }

        // ================= Save =================
        [HttpPost]
        public ActionResult SaveAmendmentType(AmendmentTypeModel objAmendmentType)
        {
            // On failed validation the same view is shown again with the posted model, and
            // ModelState keeps the errors.
            if (!ModelState.IsValid)
            {
                return View(nameof(manageAmendmentType), objAmendmentType);
            }

            // The duplicate check runs before any write, on ServiceType, Name and AmendmentId; on
            // a match the error text is read from the resource key and nothing is saved.
            if (AmendmentTypeBL.Exists(objAmendmentType.ServiceType, objAmendmentType.Name, objAmendmentType.AmendmentId))
            {
                TempData["errormsg"] = Resources.GetResourceString("Admin.Error.AmendmentTypealreadyexist", true, "B2B");
                return View(nameof(manageAmendmentType), objAmendmentType);
            }

            // CreatedBy, CreatedOn and the other audit values are taken exactly as posted from the
            // form.
            AmendmentTypeMaster amendmentType = new AmendmentTypeMaster
            {
                AmendmentId = objAmendmentType.AmendmentId,
                ServiceType = objAmendmentType.ServiceType,
                Name = objAmendmentType.Name,
                IsActive = objAmendmentType.IsActive,
                IsDeleted = objAmendmentType.IsDeleted,
                CreatedBy = objAmendmentType.CreatedBy,
                CreatedOn = objAmendmentType.CreatedOn,
                ModifiedBy = objAmendmentType.ModifiedBy,
                ModifiedOn = objAmendmentType.ModifiedOn,
                CreatedIPAddress = objAmendmentType.CreatedIPAddress,
                ModifiedIPAddress = objAmendmentType.ModifiedIPAddress
            };

            // Any exception from Insert or Update becomes one general model error; the exception
            // detail is not shown to the user.
            try
            {
                // An AmendmentId of 0 selects Insert, and any other value selects Update.
                if (amendmentType.AmendmentId == 0)
                {
                    AmendmentTypeBL.Insert(amendmentType);
                    TempData["successmsg"] = "Amendment Type added successfully.";
                }
                else
                {
                    AmendmentTypeBL.Update(amendmentType);
                    TempData["successmsg"] = "Amendment Type updated successfully.";
                }
            }
            catch (Exception)
            {
                ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                return View(nameof(manageAmendmentType), objAmendmentType);
            }

            // The redirect happens only after a successful write, so the TempData success message
            // is read on the Index request.
            return RedirectToAction("Index");
        }

        // ================= Activation =================
        public string ChangeAmendmentTypeActivationStatus(bool Status, int Id)
        {
            try
            {
                AmendmentTypeBL.ChangeActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        // ================= Delete =================
        public string DeleteAmendmentType(int Id)
        {
            try
            {
                AmendmentTypeBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
