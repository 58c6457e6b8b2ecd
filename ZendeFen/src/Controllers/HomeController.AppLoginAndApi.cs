/*
 * Partial HomeController actions for app-token sign-in and sign-out, insurance passenger typing,
 * hotel autocomplete lists, card-service calls, user creation and deactivation, and booking
 * lookups. The app login actions resolve a token GUID to an app-login record, then to a portal
 * user and an Identity user. They sign that user in and fill the shared session keys (user, user
 * id, roles, corporate id) that other actions read. Logoff signs out, clears those keys and
 * deletes the token's app-login record. The autocomplete actions filter master lists by the typed
 * term, and the static helpers each open and dispose their own data context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using VALDEDOR;
using MELTAFEN.Models;
using System.Threading;
using System.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.Users;
using static ZentaVik.Utility;
using STPSessionHelper;
using System.Data.SqlTypes;
using System.IO;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using ZendeFen.Models;

namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        #region Sabre Insurance Method
        /// <summary>
        /// Re-types passengers by age for insurance and returns the same request object it was
        /// given. The counts are taken before any change, so both loops use the original type
        /// counts. They index the list by position, which assumes adults come first and children
        /// follow. Adults aged 16 to 63 stay ADT, 64 to 69 become SRC, and 12 to 15 become CHD. Any
        /// other age, such as 70 or 10, keeps its type, so a 65-year-old adult ends up as SRC. In
        /// the second loop, entries aged 16 or over get type CHD.
        /// </summary>
        public PassengerDetailsRequest ValidateTravellersDetailsForInsurance(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            int CountOfAdults = 0;
            int CountOfChildren = 0;
            int CountOfInfants = 0;

            CountOfAdults = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.ADT).Count();
            CountOfChildren = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.CHD).Count();
            CountOfInfants = objPassengerDetailsRequest.PassengerDetails.Where(c => c.Type == En_PaxType.INF).Count();
            for (int i = 0; i < CountOfAdults; i++)
            {
                // Age is counted in whole years between today and the date of birth, so it changes
                // on the birthday.
                int Age = DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);
                if (Age >= 16 && Age < 64)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.ADT;
                }
                else if (Age >= 64 && Age <= 69)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.SRC;
                }
                else if (Age >= 12 && Age < 16)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.CHD;
                }
            }
            for (int i = CountOfAdults; i < (CountOfAdults + CountOfChildren); i++)
            {
                int Age = DateTimeUtil.YearsDifference(DateTime.Now, objPassengerDetailsRequest.PassengerDetails[i].DateOfBirth);
                if (Age >= 16)
                {
                    objPassengerDetailsRequest.PassengerDetails[i].Type = En_PaxType.CHD;
                }
            }
            return objPassengerDetailsRequest;
        }
        #endregion
        /// <summary>
        /// To Clear the EvsanorTours Data.
        /// </summary>
        public ActionResult TBClear()
        {
            // Storing null under the tours session key drops any saved tour data before returning
            // the user to the flight tab.
            SessionHelper.SetObjectAsJson(En_Session.EvsanorToursSessionData.ToString(), null);
            return RedirectToAction("Index", "Home", new { tabid = "Flight" });
        }
        #region App Login/Logoff

        /// <summary>
        /// Signs a user in from an app token and answers with a JSON status instead of a view.
        /// </summary>
        [HttpGet]
        public ActionResult appLogin(string tid)
        {
            try
            {
                // The TokenID query value is the default, and a non-empty tid argument replaces
                // it.
                string reqToken = Request.Query["TokenID"];
                if (!string.IsNullOrEmpty(tid))
                {
                    reqToken = tid;
                }
                // If neither source is given, the action answers "fail". A token that is not a
                // GUID throws in Guid.Parse, and the catch reports it as "Error:" followed by the
                // message.
                if (!string.IsNullOrEmpty(Request.Query["TokenID"]) || tid != null)
                {
                    Guid TokenId = Guid.Parse(reqToken);
                    // A null result means the token matches no app-login record, which also gives
                    // "fail".
                    UserAppLogin objAppUser = VALDEDOR.Users.UsersBL.GetAppUserById(TokenId, Guid.Empty);
                    if (objAppUser != null)
                    {
                        vw_Users u = VALDEDOR.Users.UsersBL.FetchUserByGuid(objAppUser.UserUniqueId.Value);
                        // The portal user's UserName must also exist in Identity, because the
                        // roles lookup and sign-in below use this Identity user.
                        CoreIdentityUser user = signInManager.UserManager.FindByNameAsync(u.UserName).Result;

                        // Only the first role is kept in session, so a user with several roles is
                        // stored under one of them.
                        string Roles = userManager.GetRolesAsync(user).Result.FirstOrDefault();
                        // A non-persistent sign-in, so the auth cookie lasts for the browser
                        // session only.
                        signInManager.SignInAsync(user, false).GetAwaiter().GetResult();

                        VALDEDOR.Login_ActivityBL.Insert(user.Id);

                        if (u.CorporateId > 0)
                        {
                            // The corporate id is stored only when it is positive, so users
                            // without a corporate link leave any earlier value in place.
                            HttpContextHelper.Current.Session.SetString(En_Session.SPG_CorporateId.ToString(), u.CorporateId.ToString());
                        }

                        SessionHelper.SetObjectAsJson(En_Session.vw_Users.ToString(), u);
                        HttpContextHelper.Current.Session.SetString(En_Session.UserId.ToString(), u.UserId.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.UserRoles.ToString(), Roles);
                        return Json(new { Status = "Success" });
                    }
                    return Json(new { Status = "fail", }); ;
                }
                return Json(new { Status = "fail", });
            }
            catch (Exception ex)
            {
                return Json(new { Status = "Error:" + ex.Message });
            }
        }

        /// <summary>
        /// Does the same token sign-in as appLogin and returns true when the token matches an
        /// app-login record. It has no try/catch, so parse and lookup exceptions reach the caller.
        /// It also handles white-label groups and clears the roles key when the user has no role.
        /// </summary>
        public bool SetApplicationSession(string TokenId)
        {
            bool result = false;
            Guid Tid = Guid.Parse(TokenId);
            UserAppLogin objAppUser = VALDEDOR.Users.UsersBL.GetAppUserById(Tid, Guid.Empty);
            if (objAppUser != null)
            {
                vw_Users u = VALDEDOR.Users.UsersBL.FetchUserByGuid(objAppUser.UserUniqueId.Value);
                CoreIdentityUser user = signInManager.UserManager.FindByNameAsync(u.UserName).Result;

                string Roles = userManager.GetRolesAsync(user).Result.FirstOrDefault();
                signInManager.SignInAsync(user, false).GetAwaiter().GetResult();

                VALDEDOR.Login_ActivityBL.Insert(user.Id);
                if (u.CorporateId > 0)
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.SPG_CorporateId.ToString(), u.CorporateId.ToString());
                }
                // Portal settings are read with an empty key here. For a "wlk" group type, the
                // settings decide the corporate id.
                var Settings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
                if (u.GroupType.ToLower() == "wlk" && Settings != null)
                {
                    UserGroup uid = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(u.UserId);

                    // A non-zero B2CCustomer overwrites the corporate id that was set just above
                    // from the user record.
                    if (Settings.B2CCustomer != 0)
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.SPG_CorporateId.ToString(), Settings.B2CCustomer.ToString());
                    }
                    SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), uid);
                }

                SessionHelper.SetObjectAsJson(En_Session.vw_Users.ToString(), u);
                HttpContextHelper.Current.Session.SetString(En_Session.UserId.ToString(), u.UserId.ToString());

                if (Roles != null)
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.UserRoles.ToString(), Roles);
                }
                else
                {
                    // Removing the key, instead of storing null, keeps a role from an earlier
                    // sign-in from staying in session.
                    HttpContextHelper.Current.Session.Remove(En_Session.UserRoles.ToString());
                }
                result = true;

            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Logs out an app session and deletes the app-login record for the given token.
        /// </summary>
        public ActionResult applogoff(string tid)
        {
            signInManager.SignOutAsync().GetAwaiter().GetResult();
            // The roles value is read before the session is cleared, because clearing erases it.
            string UserStatus = HttpContextHelper.Current.Session.GetString(En_Session.UserRoles.ToString());

            bool UserType = UserStatus == null ? false : true;

            VALDEDOR.CommonBL.Clear_All_Sessions(false);
            HttpContext.Session.Clear();
            HttpContext.Session.Remove("IsLoginSuccess");
            HttpContext.Session.Remove(En_Session.vw_Users.ToString());
            HttpContext.Session.Remove(En_Session.SPG_CorporateId.ToString());
            HttpContext.Session.Remove(En_Session.SPG_SubCorporateId.ToString());
            HttpContext.Session.Remove(En_Session.SPG_SubByCorporateId.ToString());
            HttpContext.Session.Remove(En_Session.UserRoles.ToString());
            HttpContext.Session.Remove(En_Session.IsSocialMediaSession.ToString());
            HttpContext.Session.Remove(En_Session.vw_SocialMediaUsers.ToString());
            HttpContext.Session.Remove(En_Session.UserCreditLimit.ToString());
            HttpContext.Session.Remove(En_Session.B2BCustomer.ToString());
            HttpContext.Session.Remove(En_Session.B2BCreditCash.ToString());
            HttpContext.Session.Remove(En_Session.B2BTransMode.ToString());
            HttpContext.Session.Remove(En_Session.AddQuickLinkIdLst.ToString());
            // The token is parsed only after sign-out and session clearing. A missing or malformed
            // tid therefore throws after the user is already logged out, and the app-login record
            // is not deleted.
            Guid Tid = Guid.Parse(tid);
            VALDEDOR.Users.UserAppLoginBL.Delete(new UserAppLogin() { LoginTokenId = Tid });
            return Json(new { Status = "Success" });
        }

        #endregion

        #region Sell Hotel Dynamic

        /// <summary>
        /// Returns room types whose text contains the term, ignoring case, limited to the current
        /// language and sorted by value.
        /// </summary>
        [HttpPost]
        public JsonResult GetSellHotelRoomTypeAutoComplate(string term)
        {
            JsonResult result;
            try
            {
                List<SelectListItem> objSelectListItem = new List<SelectListItem>();
                int Langid = CommonBL.GetLanguageId();
                List<Master_Lang> objList = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetChDropdownValueByName("SellHotelRoomType");
                if (objList != null)
                {
                    // A null term makes ToLower throw, and the catch then returns a JSON null
                    // body.
                    objSelectListItem = objList.Where(x => (x.LanguageId == Langid && x.Value.ToLower().Contains(term.ToLower()))).Select(x => new SelectListItem
                    {
                        Text = x.Value,
                        Value = x.Value,
                    }).OrderBy(x => x.Value).ToList();
                }
                result = new JsonResult(objSelectListItem.ToList());
            }
            catch
            {
                result = new JsonResult(null);
            }
            return result;
        }

        /// <summary>
        /// Works like the room-type lookup but on the meal-basis list. On failure it returns an
        /// empty string instead of null.
        /// </summary>
        [HttpPost]
        public JsonResult GetSellHotelMealAutoComplate(string term)
        {
            JsonResult result;
            try
            {
                List<SelectListItem> objSelectListItem = new List<SelectListItem>();
                int Langid = CommonBL.GetLanguageId();
                List<Master_Lang> objList = VALDEDOR.DynamicDropdown.DynamicDropdownBL.FetChDropdownValueByName("SellHotelMealBasis");
                if (objList != null)
                {
                    objSelectListItem = objList.Where(x => (x.LanguageId == Langid && x.Value.ToLower().Contains(term.ToLower()))).Select(x => new SelectListItem
                    {
                        Text = x.Value,
                        Value = x.Value,

                    }).OrderBy(x => x.Value).ToList();
                }
                result = new JsonResult(objSelectListItem.ToList());
            }
            catch
            {
                result = new JsonResult("");
            }
            return result;
        }

        /// <summary>
        /// Hotel names are made distinct before filtering, so each matching name appears once,
        /// sorted by text.
        /// </summary>
        [HttpPost]
        public JsonResult GetSellHotelNameAutoComplate(string term)
        {
            JsonResult result;
            try
            {
                List<SelectListItem> objSelectListItem = new List<SelectListItem>();
                IEnumerable<string> objList = VALDEDOR.Hotel.HotelMasterBL.GetAllHotelNamelst().Select(x => x.HotelName).Distinct();
                if (objList != null)
                {
                    objSelectListItem = objList.Where(x => x.ToLower().Contains(term.ToLower())).Select(x => new SelectListItem
                    {
                        Text = x,
                        Value = x,
                    }).Distinct().OrderBy(x => x.Text).ToList();
                }
                result = new JsonResult(objSelectListItem.ToList());
            }
            catch
            {
                result = new JsonResult("");
            }
            return result;
        }

        #endregion

        #region Dynamic Hotel Location autocomplate

        /// <summary>
        /// Delegates completely to the hotel location search and returns its JSON as is.
        /// </summary>
        public JsonResult GetLocationList(string term)
        {
            return VALDEDOR.Hotel.HotelCommonBL.FetchLocationList(term);
        }

        #endregion

        #region API

        /// <summary>
        /// Reads the raw request body as text and turns it into a card object through the
        /// card-service response parser.
        /// </summary>
        [HttpPost]
        public JsonResult DecryptApiso()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            bool Status = false;
            try
            {
                if (Request.Body != null)
                {
                    var requestBody = "";
                    using (StreamReader reader = new StreamReader(Request.Body))
                    {
                        // The stream is read to the end before parsing. The using block then
                        // disposes the reader and the request body stream with it.
                        requestBody = reader.ReadToEndAsync().Result;
                    }
                    CreditCard card = ObbeMex.Air.SelvoroAPISO.CreateVCNWS.CRAETE_VCN_RS(requestBody);
                    Status = true;
                    dict.Add("Card", card);
                    dict.Add("Message", "Success");
                }
                else
                {
                    Status = false;
                    dict.Add("Message", "Invalid");
                }
            }
            catch (Exception ex)
            {
                // On an exception only the message is added, so IsSuccess stays false, as it does
                // in the Invalid branch.
                dict.Add("Message", ex.Message);
            }
            dict.Add("IsSuccess", Status);
            return Json(dict);
        }

        /// <summary>
        /// Builds an encrypted request code from the posted SearchId. If there is no form data or
        /// no SearchId, it returns an empty JSON object.
        /// </summary>
        [HttpPost]
        public JsonResult GenrateWRQC()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var Keys = HttpContextHelper.Current.Request.Form.Keys;
            if (Keys.Count() > 0 && Keys.Contains("SearchId"))
            {
                var SearchIdText = HttpContextHelper.Current.Request.Form["SearchId"].ToString();

                string KeyValue = ObbeMex.Shared.Value("Apiso_KeyValue");
                string KeyId = ObbeMex.Shared.Value("Apiso_KeyID");
                var UTCDateTime = System.DateTime.UtcNow;
                // Seconds are forced to ":00", so the stamp has minute resolution and all calls
                // within the same minute share it.
                var d = System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm") + ":00";
                // The plain text is the number of whole seconds since 2015-01-01 followed by the
                // search id. For example, at 2015-01-01 00:01:30 UTC with SearchId "A7", the time
                // becomes 00:01:00, which is 60 seconds, giving "60A7".
                string TimeStamp = (DateTime.Parse(d) - DateTime.Parse("01 Jan 2015 00:00:00")).TotalSeconds.ToString() + SearchIdText.ToString();
                var _WRQC = ZentaVik.Encryptions.Apiso_EncryptAES(KeyValue, TimeStamp);
                dict.Add("WRQC", _WRQC);
                // The returned UTC time keeps its real seconds, unlike the rounded value that was
                // encrypted.
                dict.Add("UTC", UTCDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return Json(dict);
        }

        #endregion






        /// <summary>
        /// Creates an Identity user and returns its Id. If UserName is empty, the email is used as
        /// the login name. On success the user gets the role named by the customer type. On failure
        /// every error description is joined into one exception message, with a fixed text when
        /// there are none.
        /// </summary>
        public string CreateNewUser(UsersModel objUsersModel, En_CustomerTypes ECT)
        {
            string strResult = string.Empty;

            CoreIdentityUser user = new CoreIdentityUser();
            user.PasswordAnswer = "";
            user.PasswordQuestion = "";
            user.IsApproved = true;
            string userName = string.IsNullOrEmpty(objUsersModel.UserName) ? objUsersModel.Email : objUsersModel.UserName;
            userStore.SetUserNameAsync(user, userName, CancellationToken.None);
            emailStore.SetEmailAsync(user, objUsersModel.Email, CancellationToken.None);
            IdentityResult result = userManager.CreateAsync(user, objUsersModel.Password).Result;

            if (result.Succeeded)
            {
                //Adding role to the user
                userManager.AddToRoleAsync(user, ECT.ToString()).GetAwaiter().GetResult();
                return user.Id;
            }

            foreach (IdentityError error in result.Errors)
                strResult += error.Description;
            if (string.IsNullOrEmpty(strResult))
                strResult = "Unabled to add user.";
            throw new Exception(strResult);
        }


        /// <summary>
        /// Deactivates an account only when the signed-in user's email matches the given email,
        /// ignoring case. Anyone else gets Unauthorized.
        /// </summary>
        public JsonResult Deactivate(string email)
        {
            bool success = false;
            string message = "";
            try
            {
                CoreIdentityUser currentUser = User?.Identity?.IsAuthenticated == true ? userManager.GetUserAsync(User).Result : null;
                if (currentUser == null || !string.Equals(userManager.GetEmailAsync(currentUser).Result, email, StringComparison.OrdinalIgnoreCase))
                {
                    return Json(new { Success = false, Message = "Unauthorized" });
                }
                using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
                {
                    // The {0} placeholder becomes a command parameter. Every AspNetUsers row with
                    // that email is marked not approved.
                    ctx.Database.ExecuteSqlRaw("update AspNetUsers set IsApproved=0 where Email={0}", email);
                    success = true;
                    message = "Success";
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            var abc = new
            {
                Success = success,
                Message = message
            };
            return Json(abc);
        }



        /// <summary>
        /// Shows the account deactivation page.
        /// </summary>
        public ActionResult DeactivateProfile()
        {
            return View("Account/DeactivateProfile");
        }


        public ActionResult PackageConfirmation()
        {
            return View("PackageConfirmation");
        }

        #region Payment Gateway WebServices
        /// <summary>
        /// Returns the booking header for the id, or null when none exists. The context is disposed
        /// on return.
        /// </summary>
        public static BookMaster GetBookMasterByBookingId(int BookingId)
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                BookMaster bm = ctx.BookMaster.Where(c => c.BookingId == BookingId).FirstOrDefault();
                return bm;
            }
        }
        public static List<BookPaxDetails> GetAllBookPaxDetailsByBookingId(int BookingId)
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                // ToList runs the query before the context is disposed, so the caller gets a
                // filled list, which is empty when there are no passengers.
                List<BookPaxDetails> bpd = ctx.BookPaxDetails.Where(c => c.BookingId == BookingId).ToList();
                return bpd;
            }
        }

        public static List<SP_GetBookingIdNoTicketResult> GetAllBookingDetailWithoutTicketNo()
        {
            using (MELTAFEN.Data.STPEntities ctx = new MELTAFEN.Data.STPEntities())
            {
                // Runs the stored procedure for bookings that have no ticket number and blocks
                // until its results are in a list.
                List<SP_GetBookingIdNoTicketResult> bpd = ctx.Procedures.SP_GetBookingIdNoTicketAsync(null).Result.ToList();
                return bpd;
            }
        }
        #endregion
    }
}
