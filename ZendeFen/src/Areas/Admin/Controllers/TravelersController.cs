/*
 * Admin-area screens for traveler users: a GET action loads an existing user into a form model,
 * and a POST action adds or edits it. The post stamps the traveler user type and chooses add or
 * edit by UserId. It then redirects to Index on success, or re-renders the form with an error
 * message on failure. Both the GET action and the failing POST call FillDropdown, because the form
 * needs the country list in ViewBag.
 */
using System;
using TalviNex.Users;
using Microsoft.AspNetCore.Mvc;
using TalviNex.AdminModel;
using MELTAFEN.Models;
using VALDEDOR.Users;
using TalviNex;
using VALDEDOR.Admin;
using VALDEDOR;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class TravelersController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {

        public ActionResult Index()
        {
            return View();
        }


        public ActionResult ManageTravelers(int? Id)
        {

            FillDropdown();
            UsersModel _Model = new UsersModel();

            // Only name, contact and location fields are copied into the model; a null or unknown
            // Id yields a blank form.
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
                }
            }

            return View(_Model);
        }

        [HttpPost]
        public ActionResult ManageTravelers(UsersModel objUsersModel)
        {
            try
            {

                // The user type is always taken from the traveler enum on the server, not from the
                // form.
                objUsersModel.UserTypeId = UsersBL.FetchUserTypeIdByName(En_CustomerTypes.Traveler);

                // UserId 0 means the form was for a new traveler; otherwise the existing user is
                // edited.
                if (objUsersModel.UserId == 0)
                {
                    UsersBL.Add(objUsersModel, En_CustomerTypes.Traveler);
                    TempData["successmsg"] = "Traveler Created Successfully.";
                }
                else
                {
                    UsersBL.Edit(objUsersModel, En_CustomerTypes.Traveler);
                    TempData["successmsg"] = "Traveler Edited Successfully.";
                }

                return RedirectToAction("Index");
            }
            catch (Exception)
            {
                // ViewBag is per request, so the country list is filled again before the posted
                // model is shown with the error.
                FillDropdown();
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
               return View(objUsersModel);
            }

        }

        public void FillDropdown()
        {
            ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
        }

    }
}
