/*
 * Serves the admin area's visa group type screens: a grid page, its JSON data, a create/edit form,
 * and AJAX actions that toggle activation or delete a record, all handing storage to
 * VisaGroupTypeBL. An Id of 0 marks a new record throughout, so the form and the save action agree
 * on insert versus update. Saving checks the posted model, refuses a group name already used for
 * the same destination country, then maps the model onto a VisaGroupType entity. Each path that
 * renders the form reloads the country list into ViewBag, since ViewBag lasts only for the current
 * request.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Visa;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class VisaGroupTypeController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The grid settings and the Id string go to FetchGridData unchanged, and its JsonResult is
        /// returned as is.
        /// </summary>
        public JsonResult GetVisaGroupTypeData(GridSettings grid, string Id)
        {
            return VisaGroupTypeBL.FetchGridData(grid, Id);
        }

        public ActionResult manageVisaGroupType(int Id)
        {
            ViewBag.AvailableCountryList = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);

            // Id 0 opens an empty model, which posts back with Id 0 so SaveVisaGroupType inserts
            // instead of updating.
            if (Id == 0)
            {
                VisaGroupTypeModel model = new VisaGroupTypeModel();
                return View("manageVisaGroupType", model);
            }

            VisaGroupType visaGroupType = VisaGroupTypeBL.FetchById(Id);
            // Every field, including the created/modified audit values, is copied into the model
            // so the save action can map them back onto the entity.
            VisaGroupTypeModel visaGroupTypeModel = new VisaGroupTypeModel()
            {
                Id = visaGroupType.Id,
                GroupName = visaGroupType.GroupName,
                DestinationCountryCode = visaGroupType.DestinationCountryCode,
                IsActive = Convert.ToBoolean(visaGroupType.IsActive),
                IsDeleted = visaGroupType.IsDeleted,
                CreatedBy = visaGroupType.CreatedBy,
                CreatedOn = visaGroupType.CreatedOn,
                ModifiedBy = visaGroupType.ModifiedBy,
                ModifiedOn = visaGroupType.ModifiedOn,
                CreatedIPAddress = visaGroupType.CreatedIPAddress,
                ModifiedIPAddress = visaGroupType.ModifiedIPAddress
            };

            return View("manageVisaGroupType", visaGroupTypeModel);
        }

        [HttpPost]
        public ActionResult SaveVisaGroupType(VisaGroupTypeModel objVisaGroupType)
        {
            if (!ModelState.IsValid)
            {
                ViewBag.AvailableCountryList = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);
                return View("manageVisaGroupType", objVisaGroupType);
            }

            // The duplicate check takes the name, the destination country and the current record's
            // Id; a hit is reported on the GroupName field.
            if (VisaGroupTypeBL.CheckIfGroupNameExists(objVisaGroupType.GroupName, objVisaGroupType.DestinationCountryCode, objVisaGroupType.Id))
            {
                ModelState.AddModelError("GroupName", "Group Name already exists.");
                ViewBag.AvailableCountryList = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);
                return View("manageVisaGroupType", objVisaGroupType);
            }

            VisaGroupType visaGroupType = new VisaGroupType()
            {
                Id = objVisaGroupType.Id,
                GroupName = objVisaGroupType.GroupName,
                DestinationCountryCode = objVisaGroupType.DestinationCountryCode,
                IsActive = objVisaGroupType.IsActive,
                IsDeleted = objVisaGroupType.IsDeleted,
                CreatedBy = objVisaGroupType.CreatedBy,
                CreatedOn = objVisaGroupType.CreatedOn,
                ModifiedBy = objVisaGroupType.ModifiedBy,
                ModifiedOn = objVisaGroupType.ModifiedOn,
                CreatedIPAddress = objVisaGroupType.CreatedIPAddress,
                ModifiedIPAddress = objVisaGroupType.ModifiedIPAddress
            };

            try
            {
                // Id 0 selects Insert, any other Id selects Update; the message goes in TempData
                // because it must outlive the redirect to Index.
                if (visaGroupType.Id == 0)
                {
                    VisaGroupTypeBL.Insert(visaGroupType);
                    TempData["successmsg"] = "Visa Group Type is added successfully.";
                }
                else
                {
                    VisaGroupTypeBL.Update(visaGroupType);
                    TempData["successmsg"] = "Visa Group Type is updated successfully.";
                }
            }
            catch (Exception)
            {
                // Any failure re-shows the form with a generic message under the model-wide key ""
                // instead of the exception text.
                ViewBag.AvailableCountryList = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);
                ModelState.AddModelError("", "An error occurred while saving. Please try again.");
                return View("manageVisaGroupType", objVisaGroupType);
            }

            // Redirecting after a successful post keeps a browser refresh from re-submitting the
            // form.
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns the string "true" on success and the exception message otherwise, so callers
        /// must compare against "true".
        /// </summary>
        public string ChangeVisaGroupTypeActivationStatus(bool Status, int Id)
        {
            try
            {
                VisaGroupTypeBL.ChangeVisaGroupTypeActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Uses the same reply convention as the activation action: "true" or the exception
        /// message.
        /// </summary>
        [HttpPost]
        public string DeleteVisaGroupType(int Id)
        {
            try
            {
                VisaGroupTypeBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
