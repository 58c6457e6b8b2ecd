/*
 * Admin-area MVC controller that lists sub-agency clients through a grid JSON endpoint and shows
 * and saves a create/edit form for them. The GET form loads an existing user by Id into a
 * UsersModel. The POST chooses between create and edit by whether UserId is zero. FillDropdown
 * fills the ViewBag lists the form view needs, so it runs before every render of the form,
 * including after a failed save.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Users;
using System;
using Microsoft.AspNetCore.Authorization;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class SubAgencyClientController : AdminBaseController
    {
        public ActionResult Index()
        {

            return View();
        }

        public JsonResult GetSubAgencyClientData(GridSettings grid)
        {
            // Hands the grid's paging and sorting settings straight to the business layer, which
            // builds the JsonResult itself.
            return VALDEDOR.Users.UsersBL.FetchGridData_SubAgencyClient(grid);
        }


        /// <summary>
        /// A null Id or an Id with no matching user gives a blank model, and since its UserId stays
        /// 0 the POST will treat the submission as a new record.
        /// </summary>
        public ActionResult ManageSubAgencyClient(int? Id)
        {
            FillDropdown();
            UsersModel objUsersModel = new UsersModel();
            if (Id.HasValue)
            {
                var objUsers = VALDEDOR.Users.UsersBL.FetchUserById(Id.Value);
                if (objUsers != null)
                {
                    objUsersModel.UserId = objUsers.UserId;
                    objUsersModel.FirstName = objUsers.FirstName;
                    objUsersModel.LastName = objUsers.LastName;
                    objUsersModel.DisplayName = objUsers.DisplayName;
                    objUsersModel.CompanyName = objUsers.CompanyName;
                    objUsersModel.Email = objUsers.Email;

                    objUsersModel.Country_Dial_Code = objUsers.Country_Dial_Code;
                    objUsersModel.Area_Dial_Code = objUsers.Area_Dial_Code;
                    objUsersModel.Phone = objUsers.Phone;

                    objUsersModel.CityCode = objUsers.CityCode;
                    objUsersModel.CountryCode = objUsers.CountryCode;
                    objUsersModel.Address1 = objUsers.Address1;
                    objUsersModel.Address2 = objUsers.Address2;
                    // The two nullable dates are copied only when set; otherwise those model
                    // properties are left unassigned.
                    if (objUsers.DOB.HasValue)
                    {
                        objUsersModel.DOB = objUsers.DOB.Value;
                    }
                    if (objUsers.DocumentExpireDate.HasValue)
                    {
                        objUsersModel.DocumentExpireDate = objUsers.DocumentExpireDate.Value;
                    }
                    objUsersModel.DocumentNumber = objUsers.DocumentNumber;
                    objUsersModel.Title = objUsers.Title;
                    objUsersModel.Gender = objUsers.Gender;
                }
            }
            return View(objUsersModel);
        }


        [HttpPost]
        public ActionResult ManageSubAgencyClient(UsersModel objUsersModel)
        {
            try
            {

                // The user type is looked up for En_CustomerTypes.Agency and set on both the
                // create and edit paths before saving.
                objUsersModel.UserTypeId = VALDEDOR.Users.UsersBL.FetchUserTypeIdByName(En_CustomerTypes.Agency);
                if (objUsersModel.UserId == 0)
                {
                    // Only new records get SubAgencyId from the current sub-agency admin; an edit
                    // keeps whatever value the posted model carries.
                    objUsersModel.SubAgencyId= VALDEDOR.Users.SubAgencyBL.FetchCurrentSubAgencyAdminId();
                    VALDEDOR.Users.UsersBL.Add(objUsersModel, En_CustomerTypes.Agency, null);
                    // TempData outlives the redirect, so Index can show this message on the next
                    // request.
                    TempData["successmsg"] = "SubAgency Client Created Successfully.";
                }
                else
                {
                    VALDEDOR.Users.UsersBL.Edit(objUsersModel, En_CustomerTypes.Agency, null);
                    TempData["successmsg"] = "SubAgency Client Edited Successfully.";

                }
                return RedirectToAction("Index");
            }
            catch (Exception)
            {
                // Any exception re-renders the form with the posted values, and the exception
                // details are discarded; the dropdowns are refilled because ViewBag data does not
                // carry over between requests.
                FillDropdown();
                TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                return View(objUsersModel);
            }

        }

        public void FillDropdown()
        {
            ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            ViewBag.UserTitle = VALDEDOR.Hotel.HotelCommonBL.FetchTitles();
            // Gender options are the enum member names as plain strings.
            ViewBag.UserGender = Enum.GetNames(typeof(En_Gender));
        }




    }
}
