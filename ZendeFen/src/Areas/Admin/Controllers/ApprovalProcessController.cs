/*
 * An admin-area MVC controller that lists, creates, edits and deletes approval processes, passing
 * all data work to ApprovalProcessBL. Index renders the page, and the grid rows come from
 * GetApprovalProcessData. AddUpdateApprovalProcess returns the ManageApprovalProcess partial with
 * its dropdown data in ViewBag. A submitted ApprovalProcess goes to ManageApprovalProcess, which
 * inserts or updates it and redirects back to Index with a TempData message. Deletion is refused
 * while trip-type service rules still reference the process.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Users;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class ApprovalProcessController : Classes.AdminBaseController
    {
        public ActionResult Index()
        {
            ApprovalProcessModel objModel=new ApprovalProcessModel();
            return View(objModel);
        }

        public JsonResult GetApprovalProcessData(GridSettings grid)
        {
        return VALDEDOR.Users.ApprovalProcessBL.FetchGridData(grid);
        }

        /// <summary>
        /// An id of 0 yields a new, empty ApprovalProcess, and any other id loads the stored one.
        /// Both branches fill ViewBag with the corporate list, type options and action options, so
        /// the same partial can render its dropdowns either way.
        /// </summary>
        public ActionResult AddUpdateApprovalProcess(int ApprovalProcessId)

        {

            ViewBag.CorprateList = VALDEDOR.Users.CorporateBL.FetchCorporateList();
            ViewBag.Type = TypeList();
            ViewBag.ApprovalActionList=ApprovalActionList();
            if (ApprovalProcessId == 0)
            {
                ApprovalProcess objApprovalProcess = new ApprovalProcess();
                return PartialView
          ("ManageApprovalProcess", objApprovalProcess);
            }
            else
            {
                ApprovalProcess objApprovalProcess = VALDEDOR.Users.ApprovalProcessBL.FetchApprovalProcessById(ApprovalProcessId);

                return PartialView
          ("ManageApprovalProcess", objApprovalProcess);

            }

    }

   
        /// <summary>
        /// Returns a plain string rather than JSON. It is "false" when any TripType_ServiceRule
        /// rows are linked, in which case nothing is deleted. It is "true" after a successful
        /// delete, and otherwise the exception message.
        /// </summary>
        public string DeleteApprovalProcess(int ApprovalProcessId)
        {
            try
            {
                List<TripType_ServiceRule> objlst=VALDEDOR.Users.ApprovalProcessBL.FetchApprovalProcessTripTypeList(ApprovalProcessId);
                if(objlst.Count>0)
                {
                    return "false";
                }
                else
                {
                    VALDEDOR.Users.ApprovalProcessBL.Delete(ApprovalProcessId);
                    return "true";
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        
        }

        public ActionResult ManageApprovalProcess(ApprovalProcess objApprovalProcess)
        {
            try
            {
                // A null name skips saving entirely, but the method still redirects to Index, with
                // no message set.
                if (objApprovalProcess.ApprovalProcessName != null)
                {
                    // An id of 0 means insert and any other id means update, matching the
                    // convention used by AddUpdateApprovalProcess.
                    if (objApprovalProcess.ApprovalProcessId == 0)
                    {
                        VALDEDOR.Users.ApprovalProcessBL.Insert(objApprovalProcess);
                        TempData["successmsg"] = "ApprovalProcess Successfully Added";
                    }
                    else
                    {
                        VALDEDOR.Users.ApprovalProcessBL.Update(objApprovalProcess);
                        TempData["successmsg"] = "ApprovalProcess Successfully Updated";

                    }
                }
                return RedirectToAction("Index", "ApprovalProcess");
            }

            catch (Exception ex)
            {

                // The exception is not rethrown; its message is carried across the redirect in
                // TempData.
                TempData["errormsg"] = ex.Message.ToString();
                return RedirectToAction("Index", "ApprovalProcess");
            }
        }

        /// <summary>
        /// Builds one option per ApprovalProcessType name, with the member's integer value as text
        /// in Value. For example, a member equal to 2 gives Value "2".
        /// </summary>
        public List<SelectListItem> TypeList()
        {
            List<string> NameList = Enum.GetNames(typeof(ApprovalProcessType)).ToList();
            List<SelectListItem> TypetList = new List<SelectListItem>();

            foreach (var name in NameList)
            {

                TypetList.Add(new SelectListItem()
                {
                    Text = name,
                    Value = Convert.ToString((int)Enum.Parse(typeof(ApprovalProcessType), name))
                });
            }

            return TypetList;

        }

        /// <summary>
        /// Uses the same name-to-integer conversion for ApprovaldoAction.
        /// </summary>
        public List<SelectListItem> ApprovalActionList()
        {
            List<string> NameList = Enum.GetNames(typeof(ApprovaldoAction)).ToList();
            List<SelectListItem> TypetList = new List<SelectListItem>();

            foreach (var name in NameList)
            {

                TypetList.Add(new SelectListItem()
                {
                    Text = name,
                    Value = Convert.ToString((int)Enum.Parse(typeof(ApprovaldoAction), name))
                });
            }

            return TypetList;

        }

        /// <summary>
        /// Passes the typed term and the corporate id straight through for autocomplete results.
        /// </summary>
        public JsonResult GetUserList(string term, int Corporateid)
        {
            return VALDEDOR.Users.ApprovalProcessBL.FetchCorporateUserForAutocomplete(term, Corporateid);
        }
        
    }
}
