/*
 * Admin-area endpoints for the operators grid page, each passing its work to OperatorsBL. Listing,
 * the edit form, saving, deleting and status toggles are separate requests from that page. Save
 * and delete report their outcome as a plain string and also leave a TempData message that is read
 * on a later request.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using System;
using System.Web;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class OperatorsController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }
        public JsonResult GetOperatorsData(GridSettings grid)
        {
            return OperatorsBL.FetchGridData(grid);
        }
        public ActionResult ManageOpertors(Guid Id)
        {
            OperatorsModel objOperatorsModel = new OperatorsModel();
            // An empty Id means a new operator, so the partial renders a blank form. If a
            // non-empty Id has no stored match, the model's Id stays at its default Guid.Empty, so
            // a later save creates a new operator instead of editing.
            if (Id != Guid.Empty)
            {
                MELTAFEN.Models.LCSK_Operators oOperators = OperatorsBL.FetchUserById(Id);
                if (oOperators != null)
                {
                    objOperatorsModel.Id = oOperators.Id;                 
                    objOperatorsModel.UserName = oOperators.Username;
                    objOperatorsModel.DisplayName = oOperators.DisplayName;
                }
            }
            else
            {
                objOperatorsModel.Id = Id;
            }
            return PartialView("_ManageOperators", objOperatorsModel);
        }

        public string SaveOperators(OperatorsModel objOperatorsModel)
        {
            try
            {               
                // An empty Id selects Add and any other Id selects Edit, which matches how
                // ManageOpertors fills the Id.
                if (objOperatorsModel.Id == Guid.Empty)
                {                                       
                    OperatorsBL.Add(objOperatorsModel);
                    TempData["successmsg"] = "Operator Created Successfully.";
                }
                else
                {
                   OperatorsBL.Edit(objOperatorsModel);
                   TempData["successmsg"] = "Operator Edited Successfully.";
                }
                // The caller tells success from failure only by comparing the returned text with
                // "Success". Any other text is the exception message.
                return "Success";
            }
            catch (Exception ex)
            {
               
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return ex.Message;
            }
        }
        public string IsUserName_Available(string UserName)
        {
            return OperatorsBL.IsUserName_Available(UserName).Value.ToString();
        }       
        public string Delete(Guid Id)
        {
            try
            {
                OperatorsBL.Delete(Id);
                TempData["successmsg"] = "Operator Deleted Successfully.";
                return "Success";
            }
            catch (Exception ex)
            {               
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return ex.Message;
            }
        }
        public string ChangeActiveStatus(Guid Id, bool Status)
        {
            // The stored value is the inverse of Status, so the client sends the current state.
            // For example, Status=true stores false.
            OperatorsBL.ChangeActiveStatus(Id, !Status);
            return "true";
        }

        public string ChangeOnlineStatus(bool Status, Guid Id)
        {
            try
            {
                // Unlike ChangeActiveStatus, Status is stored as given, and a failure returns the
                // exception message instead of "true".
                OperatorsBL.ChangeOnlineStatus(Status, Id);
                return "true";
            }
            catch (Exception ex)
            {           
                return ex.Message.ToString();
            }
        }
    }
}
