/*
 * Admin-area controller that lists sub agents through a grid data endpoint and uses one form for
 * both creating and editing them. The GET form copies an existing user's fields into a UsersModel
 * when the id is found. The POST action forces the sub-agent user type, then adds or edits
 * depending on UserId, and either redirects to Index or redisplays the form with an error.
 */
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using TalviNex.Users;
using ZendeFen.Areas.Admin.Classes;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class SubAgentController : AdminBaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The grid settings bound from the request are passed straight on, and the business layer
        /// builds the JSON result.
        /// </summary>
        public JsonResult GetSubAgentData(GridSettings grid)
        {
            return VALDEDOR.Users.UsersBL.FetchGridData_SubAgent(grid);
        }

        public ActionResult ManageSubAgent(int? Id)
        {
            // Dropdowns are filled first, so the view has them whether Id is null, unknown or
            // found.
            FillDropdown();
            UsersModel objModel = new UsersModel();
            // With no Id, or an Id that matches no user, an empty model is returned and the form
            // acts as a create form.
            if (Id != null)
            {
                var User = VALDEDOR.Users.UsersBL.FetchUserById(Id.Value);
                if (User != null)
                {
                    objModel.UserId = User.UserId;
                    objModel.FirstName = User.FirstName;
                    objModel.LastName = User.LastName;
                    objModel.DisplayName = User.DisplayName;
                    objModel.Email = User.Email;
                    objModel.Country_Dial_Code = User.Country_Dial_Code;
                    objModel.Area_Dial_Code = User.Area_Dial_Code;
                    objModel.Phone = User.Phone;
                    objModel.CityCode = User.CityCode;
                    objModel.CountryCode = User.CountryCode;
                    objModel.Address1 = User.Address1;
                    objModel.Address2 = User.Address2;
                    // Nullable dates are copied only when set, so the model keeps its own defaults
                    // otherwise.
                    if (User.DOB.HasValue)
                        objModel.DOB = User.DOB.Value;
                    if (User.DocumentExpireDate.HasValue)
                        objModel.DocumentExpireDate = User.DocumentExpireDate.Value;
                    objModel.DocumentNumber = User.DocumentNumber;
                    objModel.Title = User.Title;
                    objModel.Gender = User.Gender;
                }
            }
            return View(objModel);
        }

        [HttpPost]
        public ActionResult ManageSubAgent(UsersModel objUsersModel)
        {
            try
            {
                // UserTypeId is always overwritten with the sub-agent type, whatever the posted
                // form held.
                objUsersModel.UserTypeId = VALDEDOR.Users.UsersBL.FetchUserTypeIdByName(En_CustomerTypes.SubAgent);
                // UserId 0 marks a new record, and only new records get a SubAgencyId assigned
                // here.
                if (objUsersModel.UserId == 0)
                {
                    objUsersModel.SubAgencyId = VALDEDOR.Users.SubAgencyBL.FetchCurrentSubAgencyAdminId();
                    VALDEDOR.Users.UsersBL.Add(objUsersModel, En_CustomerTypes.SubAgent, null, true);
                    TempData["successmsg"] = "Sub Agent Created Successfully.";
                }
                else
                {
                    VALDEDOR.Users.UsersBL.Edit(objUsersModel, En_CustomerTypes.SubAgent, null, true);
                    TempData["successmsg"] = "Sub Agent  Edited Successfully.";
                }
                // TempData outlives the redirect, so Index can show the message.
                return RedirectToAction("Index");
            }
            catch (System.Exception)
            {
                // Any exception from the lookup, add or edit ends here, and ViewBag is rebuilt
                // because it is not kept from the GET request.
                FillDropdown();
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return View(objUsersModel);
            }
        }

        public void FillDropdown()
        {
            ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            ViewBag.UserTitle = VALDEDOR.Hotel.HotelCommonBL.FetchTitles();
            // The gender dropdown holds the En_Gender member names as plain strings.
            ViewBag.UserGender = Enum.GetNames(typeof(En_Gender));
        }
    }
}
