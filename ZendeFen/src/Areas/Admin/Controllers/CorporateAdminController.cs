/*
 * Serves the admin pages for corporate admin users: the index view, grid data as JSON, a
 * create/edit form, username and email availability checks, activation switches and corporate
 * checkbox markup. The edit GET copies a stored user into a UsersModel for the form, and the POST
 * fixes the user type, then adds or edits depending on whether UserId is zero. After a save it
 * redirects to Index with a TempData message; on failure it rebuilds the country list and shows
 * the form again. Activation changes write the new status first and then an audit log entry.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Users;
using TalviNex;
using TalviNex.Users;
using System;
using System.Collections.Generic;
using System.Web;
using ZendeFen.Classes;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class CorporateAdminController : AdminBaseController
    {
        // GET: Admin/CorporateAdmin
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult GetCorporateAdminData(GridSettings grid)
        {
            return UsersBL.FetchGridData_CorporateAdmin(grid);
        }

        public ActionResult ManageCorporateAdmin(int? Id)
        {
            // The country list is loaded for every form display, and the POST failure branch loads
            // it again, because ViewBag does not carry over between requests.
            ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            UsersModel model = new UsersModel();
            // When Id is null or no user matches, the view gets a fresh model, and the form works
            // as a create form.
            if (Id != null)
            {
                MELTAFEN.Models.User user = UsersBL.FetchUserById(Id.Value);
                if (user != null)
                {
                    model.UserId = user.UserId;
                    model.FirstName = user.FirstName;
                    model.LastName = user.LastName;
                    model.DisplayName = user.DisplayName;
                    model.Email = user.Email;
                    model.Country_Dial_Code = user.Country_Dial_Code;
                    model.Area_Dial_Code = user.Area_Dial_Code;
                    model.Phone = user.Phone;
                    model.CityCode = user.CityCode;
                    model.CountryCode = user.CountryCode;
                    model.Address1 = user.Address1;
                    model.Address2 = user.Address2;
                    ViewBag.SelectedCorporate = user.UserId;
                }
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult ManageCorporateAdmin(UsersModel objUsersModel, List<string> lstcorporate)
        {
            try
            {
                // The type comes from the server lookup, so any UserTypeId sent by the form is
                // overwritten.
                objUsersModel.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.CorporateAdmin);
                // UserId 0 marks a new record: a posted UserId of 0 goes to Add with the
                // lstcorporate selections, while a UserId of 12 goes to Edit for user 12.
                if (objUsersModel.UserId == 0)
                {
                    UsersBL.Add(objUsersModel, En_CustomerTypes.CorporateAdmin, lstcorporate, true);
                    TempData["successmsg"] = "Corporate Admin Created Successfully.";
                }
                else
                {
                    UsersBL.Edit(objUsersModel, En_CustomerTypes.CorporateAdmin, lstcorporate, true);
                    TempData["successmsg"] = "Corporate Admin Edited Successfully.";
                }
                // TempData keeps the success message across the redirect, which ViewBag would not.
                return RedirectToAction("Index");
            }
            catch (Exception)
            {
                // Any exception from the lookup, Add or Edit ends up here, and the posted model is
                // shown again with an error message.
                ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                TempData["errormsg"] = "Problem occurred while insert Corporate Admin,Try again.";
                return View(objUsersModel);
            }
        }

        public string IsUserName_Available(string UserName)
        {
            // The result is returned as plain text for a client-side check rather than as JSON.
            return UsersBL.IsUserName_Available(UserName).Value.ToString();
        }

        public string IsEmailid_Available(string EmailId)
        {
            return UsersBL.IsEmaiId_Available(EmailId).Value.ToString();
        }

        public string ChangeActivation(Guid UserUniqueId, bool Status)
        {
            try
            {
                // The status is changed before the user is read again by GUID, so the audit entry
                // is written from the updated row.
                UsersBL.ChangeActivationStatus(UserUniqueId, Status);

                MELTAFEN.Models.vw_Users du = UsersBL.FetchUserByGuid(UserUniqueId);
                UserGroupBL.InsertIntoAuditLog(du, "UserActivation", Status);

                return "true";
            }
            catch (Exception ex)
            {
                // Errors are returned as text instead of being thrown, so the caller must compare
                // the response with "true".
                return ex.Message.ToString();
            }
        }

        public string ChangeActivationMultiple(string UserUniqueId, bool Status)
        {
            try
            {
                // UserUniqueId is one string passed unchanged to both the status change and the
                // audit call, and those methods decide its format.
                UsersBL.ChangeActivationStatus(UserUniqueId, Status);
                UserGroupBL.InsertIntoAuditLogUserActiVation(UserUniqueId, Status);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public string GetCorporateCheckBoxes(int CorporateId)
        {
            // CorporateId 0 means nothing is preselected, so null is passed as the selected list.
            if (CorporateId == 0)
            {
                return ZendeFen.Classes.Helper.GetCorporateCheckBoxList("lstcorporate", VALDEDOR.Users.CorporateBL.FetchCorporateList(), null, "");
            }
            else
            {
                return ZendeFen.Classes.Helper.GetCorporateCheckBoxList("lstcorporate", VALDEDOR.Users.CorporateBL.FetchCorporateList(), VALDEDOR.Users.CorporateBL.FetchSelectedCorporate(CorporateId), "");
            }
        }
    }
}
