/*
 * Runs the admin screens for extra services: an index view, grid JSON, an add/edit form, a save
 * post, delete and a status toggle. Unlike the sibling controllers, it calls static CommonBL
 * methods and copies fields by hand between the ExtraService form model and the stored
 * ExtraServicesDetails. The form is the "_AddExtraServicesDetail" view, and its service-type
 * drop-down comes from ViewBag.lstServiceType. The JSON actions wrap their outcome in a
 * ResponseStatus<string> that holds "true", "false" or an error message.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZendeFen.Areas.Admin.Classes;
using TalviNex.AdminModel;
using System.Collections.Generic;
using TalviNex;
using VALDEDOR;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using MELTAFEN.Models;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ExtraServicesController : AdminBaseController
    {


        #region 1 Index
        public IActionResult Index()
        {
            return View();
        }
        #endregion
        #region 2 FetchGridData
        public JsonResult ExtraServicesDetailsData(TalviNex.GridSettings grid)
        {

            return CommonBL.FetchGridDataForExtraServicesDetails(grid);
        }
        #endregion

        #region Add Edit
        public IActionResult AddExtraServicesDetail(int Id = 0)
        {
            // The drop-down has a single entry, Ticket, whose text and value are both the enum
            // member's name.
            List<SelectListItem> lstServiceType = new List<SelectListItem>();
            lstServiceType.Add(new SelectListItem()
            {
                Text = TalviNex.En_ExtraServices.Ticket.ToString(),
                Value = TalviNex.En_ExtraServices.Ticket.ToString()
            });
            ViewBag.lstServiceType = lstServiceType;
            TalviNex.AdminModel.ExtraService objExtraService = new ExtraService();

            // An id of 0 renders the blank model as a full view, while any other id returns the
            // form as a partial view.
            if (Id == 0)
            {
                return View("_AddExtraServicesDetail", objExtraService);
            }
            else
            {
                ExtraServicesDetails objExtraService1 = CommonBL.FatchextraService(Id);
                // If the lookup finds nothing, the blank model is returned, so an unknown id shows
                // an empty add form.
                if (objExtraService1 != null && Id != 0)
                {
                    objExtraService.Id = objExtraService1.Id;
                    objExtraService.IsActive = objExtraService1.IsActive;
                    objExtraService.ServiceType = objExtraService1.ServiceType;
                    objExtraService.LanguageId = objExtraService1.LanguageId;
                    objExtraService.PlanName = objExtraService1.PlanName;
                    objExtraService.Description = objExtraService1.Description;
                    objExtraService.Price = objExtraService1.Price;
                    return PartialView("_AddExtraServicesDetail", objExtraService);
                }
                else
                {
                    return PartialView("_AddExtraServicesDetail", objExtraService);
                }
            }
        }
        #endregion
        #region Edit Extra Services
        [HttpPost]
        public IActionResult EditExtraServicesDetail(ExtraService ExtraService)
        {
            try
            {
                string s = string.Empty;
                // A nonzero id updates the record and stamps ModifiedBy and ModifiedOn with the
                // current user name and local time. Zero inserts it with CreatedBy and CreatedOn
                // instead. Both paths set LanguageId to 1 and do not use the posted value.
                if (ExtraService.Id != 0)
                {
                    ExtraServicesDetails objExtraService = new ExtraServicesDetails();
                    objExtraService.Id = ExtraService.Id;
                    objExtraService.ServiceType = ExtraService.ServiceType;
                    objExtraService.LanguageId = 1;
                    objExtraService.PlanName = ExtraService.PlanName;
                    objExtraService.Description = ExtraService.Description;
                    objExtraService.Price = ExtraService.Price;
                    objExtraService.IsActive = ExtraService.IsActive;
                    objExtraService.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objExtraService.ModifiedOn = System.DateTime.Now;
                    s = CommonBL.UpdateExtraServices(objExtraService);

                }
                else
                {
                    ExtraServicesDetails objExtraService = new ExtraServicesDetails();
                    objExtraService.Id = ExtraService.Id;
                    objExtraService.ServiceType = ExtraService.ServiceType;
                    objExtraService.LanguageId = 1;
                    objExtraService.PlanName = ExtraService.PlanName;
                    objExtraService.Description = ExtraService.Description;
                    objExtraService.Price = ExtraService.Price;
                    objExtraService.IsActive = ExtraService.IsActive;
                    objExtraService.CreatedOn = System.DateTime.Now;
                    objExtraService.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    s = CommonBL.InsertExtraServices(objExtraService);
                }
                // The business layer returns a status string, which is compared case-insensitively
                // with "success". Only that value redirects to Index; any other string shows the
                // partial form again with the posted model and an error message.
                if (s.ToLower() == "success")
                {
                    TempData["successmsg"] = "Supplier Wise Remark Added Successfully";
                    return RedirectToAction("Index");
                }
                else
                {
                    TempData["errormsg"] = "Supplier Wise Remark Added failed";
                    return PartialView("_AddExtraServicesDetail", ExtraService);
                }
            }
            catch (Exception ex)
            {
                // After an exception, the message is stored and control falls through to show the
                // form again with the posted values.
                TempData["errormsg"] = ex.Message;
            }
            return PartialView("_AddExtraServicesDetail", ExtraService);
        }
        #endregion

        #region Delete 
        [HttpPost]
        public JsonResult Delete(int Id)
        {
            try
            {
                // Delete first checks that the record exists. If the lookup returns no rows, the
                // response is "false" and nothing is deleted. An exception also returns "false",
                // and its message is dropped.
                var x = CommonBL.GetextraServicesbyid(Id);
                if (x.Count() > 0)
                {
                    CommonBL.DeleteextraService(Id);
                    ResponseStatus<string> statusObj = new ResponseStatus<string>("true");
                    return Json(statusObj);
                }
                else
                {
                    ResponseStatus<string> statusObj = new ResponseStatus<string>("false");
                    return Json(statusObj);
                }
            }
            catch (Exception)
            {
                ResponseStatus<string> statusObj = new ResponseStatus<string>("false");
                return Json(statusObj);
            }
        }
        #endregion
        #region Change Extra Service Status
        [HttpPost]
        public JsonResult ChangeExtraServiceStatus(bool Status, int Id)
        {
            try
            {
                CommonBL.ChangeExtraServiceStatus(Status, Id);
                ResponseStatus<string> statusObj = new ResponseStatus<string>("true");
                return Json(statusObj);
            }
            catch (Exception ex)
            {
                // On failure the status holds the exception text itself, so a caller can tell
                // success only by comparing the value with "true".
                ResponseStatus<string> statusObj = new ResponseStatus<string>(ex.Message.ToString());
                return Json(statusObj);
            }
        }
        #endregion
    }

}
