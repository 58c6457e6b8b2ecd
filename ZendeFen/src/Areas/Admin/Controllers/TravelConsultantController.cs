/*
 * Admin-area screens for managing travel consultant users: a grid fed by JSON, a form that loads
 * an existing user into a UsersModel, and a post handler that adds or edits the user depending on
 * UserId. The reporting-to manager travels through the form as a "name-id" string. The GET action
 * builds that string and the POST action parses the id back out of it. JSON endpoints supply
 * autocomplete users and approval level options for the same form.
 */
using System;
using System.Linq;
using TalviNex.Users;
using Microsoft.AspNetCore.Mvc;
using TalviNex.AdminModel;
using MELTAFEN.Models;
using VALDEDOR.Users;
using TalviNex;
using VALDEDOR;
using VALDEDOR.Admin;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZendeFen.Areas.Admin.Models;
using VALDEDOR.LavelApproval;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class TravelConsultantController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Hands the grid's paging and sorting settings straight to UsersBL, which builds the JSON
        /// response itself.
        /// </summary>
        public JsonResult GetTCData(GridSettings grid)
        {
            return UsersBL.FetchGridData_TC(grid);
        } 

        /// <summary>
        /// A null Id, or an Id with no matching user, renders a blank form; the country list is
        /// filled first in both cases.
        /// </summary>
        public ActionResult ManageTravelConsultant(int? Id)
        {
            FillDropdown();
            UsersModel _Model = new UsersModel();

            if (Id != null)
            {
                var _User = UsersBL.FetchUserById((int)Id);

                if (_User != null)
                {
                    _Model.UserId = _User.UserId;
                    _Model.FirstName = _User.FirstName;
                    _Model.LastName = _User.LastName;
                    _Model.DisplayName = _User.DisplayName;
                    _Model.Email = _User.Email;
                    _Model.Country_Dial_Code = _User.Country_Dial_Code;
                    _Model.Area_Dial_Code = _User.Area_Dial_Code;
                    _Model.Phone = _User.Phone;
                    _Model.CityCode = _User.CityCode;
                    _Model.CountryCode = _User.CountryCode;
                    _Model.Address1 = _User.Address1;
                    _Model.Address2= _User.Address2;
                    // A missing manager is stored as 0, which the check below treats as having no
                    // manager.
                    _Model.ReportingTo = _User.ReportingTo??0;
                    _Model.LevelId = _User.LevelId;

                    string ReportingToName = "";

                    if (_Model.ReportingTo > 0)
                    {
                        // Builds the display text as DisplayName, a hyphen and the id, e.g. "Ops
                        // Lead-42"; the post handler recovers 42 from the part after the last
                        // hyphen.
                        ReportingToName = UsersBL.FetchUserByUserId(_Model.ReportingTo).DisplayName + "-" + _Model.ReportingTo;
                    }

                    _Model.ReportingToName = ReportingToName;
                }
            }

            return View(_Model);
        }

        [HttpPost]
        public ActionResult ManageTravelConsultant(UsersModel objUsersModel)
        {
            try
            {
                int ResportintTo = 0;

                // Takes the text after the last hyphen, so display names that contain hyphens
                // still parse: "Ops Lead-North-42" gives 42. Blank or non-numeric text leaves the
                // bound ReportingTo as it was posted.
                if (objUsersModel.ReportingToName != null && objUsersModel.ReportingToName.Trim().Length > 0 && int.TryParse(objUsersModel.ReportingToName.Split('-').Last(), out ResportintTo))
                {
                    objUsersModel.ReportingTo = ResportintTo;
                }

                // The user type is set on the server from the consultant enum, overriding whatever
                // the form sent.
                objUsersModel.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.TravelConsultant);

                // UserId 0 marks a new consultant; any other value edits that existing user.
                if (objUsersModel.UserId == 0)
                {
                    UsersBL.Add(objUsersModel, En_CustomerTypes.TravelConsultant);
                    TempData["successmsg"] = "Travel Consultant Created Successfully.";
                }
                else
                {
                    UsersBL.Edit(objUsersModel, En_CustomerTypes.TravelConsultant);
                    TempData["successmsg"] = "Travel Consultant Edited Successfully.";
                }

                return RedirectToAction("Index");
            }
            catch (Exception)
            {
                // ViewBag does not survive the round trip, so the country list is rebuilt before
                // the posted model is re-rendered with the error.
                FillDropdown();
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return View(objUsersModel);
            }

        }

        public void FillDropdown()
        {
            ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
        }

        public JsonResult GetUserByTC(string term)
        {
            return UsersBL.FetchUserByTC(term);

        }   

        [AcceptVerbs("Get")]
        public JsonResult LoadLevelByTC(int TCid)
        {
            // Levels come from the main-agency list and are shaped as Text/Value pairs for a
            // select box.
            var Levels = ApprovalLavelBL.FetchByMainAgency();
            var result = Levels.Select(m => new SelectListItem()
            {
                Text = m.ApprovalLevelName,
                Value = m.LevelId.ToString()
            });

            return Json(result);
        }
    }

}
