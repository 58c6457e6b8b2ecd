/*
 * Runs the admin screens for terms-and-conditions records. Index shows a grid that is filled from
 * the JSON feed. The GET form starts blank or loads an existing record by id. The POST handler
 * rejects a duplicate service category, then inserts or updates the record. Delete and
 * activation-toggle actions return plain strings for script callers. Every path that renders the
 * form must refill ViewBag.VisaTypelst from the active visa types, because the view reads that
 * list and it is not posted back.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using TalviNex;
using TalviNex.AdminModel;
using MELTAFEN.Models;
using VALDEDOR.Visa;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    /// <summary>
    /// Keeps no fields; every action goes through static business-layer calls, so nothing is shared
    /// between requests.
    /// </summary>
    [Area("Admin")]
    public class TermsAndCondition : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Hands the grid's paging and sort settings and the Id filter to the business layer, which
        /// builds the JsonResult itself.
        /// </summary>
        public JsonResult GetTermsAndConditionData(GridSettings grid, string Id)
        {
            return TermsAndConditionBL.FetchGridData(grid, Id);
        }

        /// <summary>
        /// A Termid of 0 gives an empty model for a new record; any other value copies that
        /// record's fields into the model.
        /// </summary>
        public ActionResult ManaageTermsAndCondition(int Termid)
        {
            TermsAndConditionModel model = new TermsAndConditionModel();             
            ViewBag.VisaTypelst = VisaTypeMasterBL.FetchActiveVisa().Select(v => new SelectListItem { Value = v.VisaTypeId.ToString(), Text = v.VisaType }).ToList();
            if (Termid != 0)
            {
                MELTAFEN.Models.TermsAndConditions lobjTerm = TermsAndConditionBL.FetchTermsAndConditionbyID(Termid);
                model.Id = lobjTerm.Id;
                model.ServiceCategory = lobjTerm.ServiceCategory;
                model.ServiceType = lobjTerm.ServiceType;
                // IsActive is nullable on the entity, and .Value expects it to be set on any
                // record opened for editing.
                model.IsActive = lobjTerm.IsActive.Value;
                model.TermsContent = lobjTerm.TermsContent;
                model.TermsRemark = lobjTerm.TermsRemark;
            }
            return View(model);
        }

        [HttpPost]
        public IActionResult ManaageTermsAndCondition(TermsAndConditionModel model)
        {
            if (this.ModelState.IsValid)
            {
                // Checks for a duplicate using ServiceCategory together with the current Id; on a
                // match the form is shown again with an error and nothing is saved.
                if (TermsAndConditionBL.ServiceTypeExists(model.ServiceCategory, model.Id))
                {
                    TempData["errormsg"] = Resources.GetResourceString("Admin.Error.VisaServiceTypealreadyexist", true, "B2B");
                    // The dropdown has to be rebuilt before the view is returned, because ViewBag
                    // values do not carry over between requests.
                    ViewBag.VisaTypelst = VisaTypeMasterBL.FetchActiveVisa().Select(v => new SelectListItem { Value = v.VisaTypeId.ToString(), Text = v.VisaType }).ToList();
                    return View("ManaageTermsAndCondition",model);
                }
                MELTAFEN.Models.TermsAndConditions lobjTermsAndConditions = new MELTAFEN.Models.TermsAndConditions();
                lobjTermsAndConditions.Id = model.Id;
                lobjTermsAndConditions.ServiceCategory = model.ServiceCategory;
                lobjTermsAndConditions.ServiceType = model.ServiceType;
                lobjTermsAndConditions.TermsRemark = model.TermsRemark;
                lobjTermsAndConditions.IsActive = model.IsActive;
                lobjTermsAndConditions.TermsContent = model.TermsContent;

                // An Id of 0 comes from the blank GET form and means insert; any other Id updates
                // that record.
                if (model.Id == 0)
                {

                    TermsAndConditionBL.Insert(lobjTermsAndConditions);
                    TempData["successmsg"] = "Terms & Conditions is added successfully.";
                }
                else
                {
                    TermsAndConditionBL.Update(lobjTermsAndConditions);
                    TempData["successmsg"] = "Terms & Conditions is updated successfully.";
                }
  
                // Redirecting after the save stops a browser refresh from posting again; TempData
                // carries the message across the redirect.
                return RedirectToAction("Index");
            }
 
            ViewBag.VisaTypelst = VisaTypeMasterBL.FetchActiveVisa().Select(v => new SelectListItem { Value = v.VisaTypeId.ToString(), Text = v.VisaType }).ToList();
            return View(model);
        }

        /// <summary>
        /// Returns the text "true" on success or the exception message otherwise, so the calling
        /// script must compare strings rather than read a boolean.
        /// </summary>
        public string DeleteTermsAndCondition(int Id)
        {
            try
            {
                TermsAndConditionBL.Delete(Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Follows the same contract as delete: "true" or the exception message.
        /// </summary>
        public string ChangeTermsAndConditionActivationStatus(bool Status, int Id)
        {
            try
            {

                TermsAndConditionBL.ChangeTermsAndConditionActivationStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        
    }
}
