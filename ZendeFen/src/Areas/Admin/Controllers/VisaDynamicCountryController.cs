/*
 * Manages visa dynamic country rules in the admin area. Index fills the page with sub-agency and
 * corporate lists, and EditVisaDynamicCountry returns the _manageVisaDynamicCountry partial: empty
 * for a new rule, filled for an existing one. AddVisaDynamicCountry receives that form's post and
 * either inserts or updates, depending on whether VisaDynamicCountryid is 0. It records who made
 * the change and from which IP, then reports the outcome through TempData before redirecting to
 * Index. Activation, deletion and grid data are passed to VisaServiceBL, and the first two answer
 * the page with a plain string.
 */
using VALDEDOR;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZentaVik;
using System;
using STPSessionHelper;
using static ZentaVik.Log;
using VALDEDOR.Users;
using VALDEDOR.Visa;

namespace ZendeFen.Areas.Admin.Controllers
{  
    [Area("Admin")]
    public class VisaDynamicCountryController : Classes.AdminBaseController
    {
        public ActionResult Index()
        {
            // The sub-agency and corporate lists are placed in ViewBag so the Index view can build
            // its selection lists from them.
            dynamic subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.subAgency = subAgency;

            dynamic Corporate = CorporateBL.FetchCorporateList();
            ViewBag.Corporate = Corporate;

            return View();
        }

        [HttpPost]
        public ActionResult AddVisaDynamicCountry(VisaDynamicCountryModel dynamicCountryModel)
        {

            // This blank entity is used only on the insert branch; the update branch replaces it
            // with the stored record.
            MELTAFEN.Models.VisaDynamicCountry entVisaDynamicCountry = new MELTAFEN.Models.VisaDynamicCountry();

            // An id of 0 means the form was opened for a new rule, because
            // EditVisaDynamicCountry(0) returns the partial with no model.
            if (dynamicCountryModel.VisaDynamicCountryid == 0)
            {
                // On this branch the id is always 0, so the entity goes to
                // AddVisaDynamicCountryEntity with DestinationCountryID 0.
                entVisaDynamicCountry.DestinationCountryID = dynamicCountryModel.VisaDynamicCountryid;
                entVisaDynamicCountry.Type = dynamicCountryModel.VisaDynamicCountryType;
                entVisaDynamicCountry.CountryTypeCode = dynamicCountryModel.CountryTypeCode;
                entVisaDynamicCountry.DestinationCountry = dynamicCountryModel.DestinationCountry;
                entVisaDynamicCountry.AppliedTo = dynamicCountryModel.AppliedTo;
                entVisaDynamicCountry.AppliedToList = dynamicCountryModel.AppliedToList;
                entVisaDynamicCountry.ExecuteSequence = dynamicCountryModel.ExcecutionSequance;
                entVisaDynamicCountry.IsActive = dynamicCountryModel.isActive;
                entVisaDynamicCountry.CreateOn = DateTime.Now;
                // The creator is the current request's user identity name, and the IP comes from
                // Utility.GetClientIPAddress.
                entVisaDynamicCountry.CreateBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                entVisaDynamicCountry.CreateIP = Utility.GetClientIPAddress();

                string retVal = VisaServiceBL.AddVisaDynamicCountryEntity(entVisaDynamicCountry);

                // The result is compared after ToLower, so "Success" and "SUCCESS" both count as
                // success. Any other text is shown as a failure.
                if (retVal.ToLower() == "success")
                {
                    TempData["successmsg"] = "Visa Dynamic Country Added Success";
                }
                else
                {
                    TempData["errormsg"] = "Visa Dynamic Country failed";
                }

            }
            else
            {

                // The stored record is loaded first, so columns this form does not post keep their
                // saved values. Only the fields below and the modify stamps are overwritten.
                entVisaDynamicCountry = VisaServiceBL.VisaDynamicCountryByID(dynamicCountryModel.VisaDynamicCountryid);
                entVisaDynamicCountry.DestinationCountryID = dynamicCountryModel.VisaDynamicCountryid;
                entVisaDynamicCountry.Type = dynamicCountryModel.VisaDynamicCountryType;
                entVisaDynamicCountry.CountryTypeCode = dynamicCountryModel.CountryTypeCode;
                entVisaDynamicCountry.DestinationCountry = dynamicCountryModel.DestinationCountry;
                entVisaDynamicCountry.AppliedTo = dynamicCountryModel.AppliedTo;
                entVisaDynamicCountry.AppliedToList = dynamicCountryModel.AppliedToList;
                entVisaDynamicCountry.ExecuteSequence = dynamicCountryModel.ExcecutionSequance;
                entVisaDynamicCountry.IsActive = dynamicCountryModel.isActive;
                entVisaDynamicCountry.ModifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                entVisaDynamicCountry.ModifyOn = DateTime.Now;
                entVisaDynamicCountry.ModifyIP = Utility.GetClientIPAddress();
            
                string retVal = VisaServiceBL.UpdateVisaDynamicCountryEntity(entVisaDynamicCountry);


                if (retVal.ToLower() == "success")
                {
                    TempData["successmsg"] = "Visa Dynamic Country Update Success";
                }
                else
                {
                    TempData["errormsg"] = "Visa Dynamic Country failed";
                }
            }

            // Both branches redirect, so the TempData message is shown on the next Index request
            // rather than in this response.
            return RedirectToAction("Index");
        }


        public ActionResult EditVisaDynamicCountry(int ServiceId)
        {

            // The country list is loaded before the id test, so both the new-rule form and the
            // edit form get it.
            dynamic CountryList = VisaServiceBL.GetCountryList();
            ViewBag.CountryList = CountryList;

            // An id of 0 opens an empty form, and a form opened this way posts back with id 0,
            // which selects the insert branch.
            if (ServiceId == 0)
            {
                return PartialView("_manageVisaDynamicCountry", null);
            }
            VisaDynamicCountryModel dynamicCountryModel = new VisaDynamicCountryModel();
            VisaDynamicCountry mstVisaCountry = VisaServiceBL.VisaDynamicCountryByID(ServiceId);
            if (mstVisaCountry != null && ServiceId != 0)
            {

                dynamicCountryModel.VisaDynamicCountryid = mstVisaCountry.DestinationCountryID;
                dynamicCountryModel.VisaDynamicCountryType = mstVisaCountry.Type;
                dynamicCountryModel.CountryTypeCode = mstVisaCountry.CountryTypeCode;
                dynamicCountryModel.DestinationCountry = mstVisaCountry.DestinationCountry;
                dynamicCountryModel.AppliedTo = mstVisaCountry.AppliedTo;
                dynamicCountryModel.AppliedToList = mstVisaCountry.AppliedToList;
                dynamicCountryModel.ExcecutionSequance = mstVisaCountry.ExecuteSequence;
                // A stored null IsActive is shown as inactive.
                dynamicCountryModel.isActive = mstVisaCountry.IsActive ?? false;
                dynamicCountryModel.CreatedBy = mstVisaCountry.CreateBy;
                dynamicCountryModel.CreatedOn = mstVisaCountry.CreateOn;
                dynamicCountryModel.Modifyby = mstVisaCountry.ModifyBy;
                dynamicCountryModel.Modifyon = mstVisaCountry.ModifyOn;
                dynamicCountryModel.CreateIP = mstVisaCountry.CreateIP;
                dynamicCountryModel.ModifyIP = mstVisaCountry.ModifyIP;

                return PartialView("_manageVisaDynamicCountry", dynamicCountryModel);
            }
            // An id with no stored record also yields the empty form, which would then post as a
            // new rule.
            return PartialView("_manageVisaDynamicCountry", null);
        }

        /// <summary>
        /// Returns the literal "true" on success, or the exception message otherwise, so the caller
        /// must compare the text rather than expect a boolean.
        /// </summary>
        public string ChangeDynamicCountryActivation(bool Status, int ServiceRuleId)
        {
            try
            {
                VisaServiceBL.ChangeDynamicCountryActivation(Status, ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        [HttpPost]
        public string DeleteDynamicCountry(int ServiceRuleId)
        {
            try
            {
                // Any exception from the delete is caught, and its message is returned as the
                // response body.
                VisaServiceBL.DeleteDynamicCountry(ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
       
        public JsonResult GetVisaDynamicCountryMaster(GridSettings grid, string AppliedTo,string CustomerId)
        {
            // Paging, sorting and filtering come from the grid settings. AppliedTo and CustomerId
            // narrow the rows, and the BL builds the JSON result.
            return VisaServiceBL.GetVisaDynamicCountryMaster(grid, AppliedTo,CustomerId);
        }
    }
}
