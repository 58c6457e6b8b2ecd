/*
 * Admin-area endpoints for queue records. A grid is filled from QueData, and AddQue renders the
 * add/edit form with a supplier list built from the En_GDSSupplier enum. EditQue saves the posted
 * form as an insert or an update. The two status toggles and Delete return JSON wrapped in
 * ResponseModel<string>. EditQue instead reports through TempData and a redirect to Index.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using static System.Collections.Specialized.BitVector32;

using VALDEDOR.Que;
using MELTAFEN.Models;
using TalviNex.QueModel;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]

    public class QueController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Returns the grid data built by the business layer for the given paging and sort
        /// settings.
        /// </summary>
        public JsonResult QueData(GridSettings grid)
        {
            return VALDEDOR.Que.Que.FetchGridData(grid);
        }

        public ActionResult AddQue(int QueId = 0)
        {
            List<string> Suppiler = new List<string>();
            // Each name in the supplier enum becomes a dropdown item whose text and value are both
            // that name.
            Suppiler = Enum.GetNames(typeof(En_GDSSupplier)).ToList();
            List<SelectListItem> objmodel = Suppiler.Select(s => new SelectListItem { Text = s, Value = s })?.ToList();
            ViewBag.Supplier = objmodel;
            QueModel queModel = new QueModel();
            // A QueId of 0 means a new record: the full view is returned with an empty model,
            // while any other id returns only the partial form.
            if (QueId == 0)
            {
                return View("AddQue", queModel);
            }
            else
            {
                QueMaster q = VALDEDOR.Que.Que.FatchQue(QueId);
                // When no record matches the id, the same empty model is shown, so editing an
                // unknown id looks like adding a new one.
                if (q != null)
                {
                    queModel.QueID = q.QueID;
                    queModel.Description = q.Description;
                    queModel.GDSName = q.GDSName;
                    // The stored IsActive, FilterbyRights and QueNumber are cast or unwrapped with
                    // .Value, so each must hold a value here.
                    queModel.IsActive = (bool)q.IsActive;
                    queModel.FilterbyRights = (bool)q.FilterbyRights;
                    queModel.QueNumber = q.QueNumber.Value;
                    return PartialView("AddQue", queModel);
                }
                else
                {
                    return PartialView("AddQue", queModel);
                }
            }
        }

        public JsonResult ChangeStatus(bool Status, int QueId)
        {
            // The response holds "true" on success, or the exception message if the update throws,
            // so callers must compare against "true".
            try
            {
                VALDEDOR.Que.Que.ChangeStatus(Status, QueId);
                ResponseModel<string> response_ = new ResponseModel<string>("true");
                return Json(response_);
            }
            catch (Exception Ex)
            {
                ResponseModel<string> response_ = new ResponseModel<string>(Ex.Message.ToString());
                return Json(response_);
            }
        }
        public JsonResult ChangeFilterbyRightsStatus(bool Status, int QueId)
        {
            try
            {
                // Works the same way as ChangeStatus, but for the FilterbyRights flag.
                VALDEDOR.Que.Que.ChangeFilterbyRightsStatus(Status,QueId);
                ResponseModel<string> response_ = new ResponseModel<string>("true");
                return Json(response_);
            }
            catch (Exception Ex)
            {
                ResponseModel<string> response_ = new ResponseModel<string>(Ex.Message.ToString());
                return Json(response_);
            }
        }

        [HttpPost]
        public ActionResult EditQue(QueModel queModel)
        {
            try
            {
                string msg = string.Empty;
                // A non-zero QueID loads the stored record and overwrites its editable fields
                // before updating, while 0 builds a new record and inserts it.
                if (queModel.QueID != 0)
                {
                    QueMaster q = VALDEDOR.Que.Que.FatchQue(queModel.QueID);
                    q.Description = queModel.Description;
                    q.GDSName = queModel.GDSName;
                    q.IsActive = queModel.IsActive;
                    q.FilterbyRights = queModel.FilterbyRights;
                    q.QueNumber = queModel.QueNumber;
                    msg = VALDEDOR.Que.Que.UpdateQue(q);
                }
                else
                {
                    QueMaster q = new QueMaster();
                    q.Description = queModel.Description;
                    q.GDSName = queModel.GDSName;
                    q.IsActive = queModel.IsActive;
                    q.FilterbyRights = queModel.FilterbyRights;
                    q.QueNumber = queModel.QueNumber;
                    msg = VALDEDOR.Que.Que.InsertQue(q);
                }
                // The message from the business layer is lowercased before comparing, so "Success"
                // or "SUCCESS" both count as success.
                if (msg.ToLower() == "success")
                {
                    // TempData keeps this message across the redirect to Index.
                    TempData["successmsg"] = "Supplier Wise Remark Added Successfully";
                }
                else
                {
                    TempData["errormsg"] = "Supplier Wise Remark Added failed";
                }
            }
            catch (Exception ex)
            {
                TempData["errormsg"] = ex.Message.ToString();
            }
            // Every path, including exceptions, ends in the same redirect, so the outcome is
            // visible only through TempData.
            return RedirectToAction("Index");
        }

        [HttpPost]
        public JsonResult Delete(int QueId)
        {
            try
            {
                // The lookup comes first so that "false" can be returned for an id with no record,
                // without calling Delete.
                var result = VALDEDOR.Que.Que.FatchQue(QueId);
                if (result != null)
                {
                    VALDEDOR.Que.Que.Delete(QueId);
                    ResponseModel<string> response_ = new ResponseModel<string>("true");
                    return Json(response_);
                }
                else
                {
                    ResponseModel<string> response_ = new ResponseModel<string>("false");
                    return Json(response_);
                }
            }
            catch (Exception)
            {
                ResponseModel<string> response_ = new ResponseModel<string>("false");
                return Json(response_);
            }
        }
    }
}
