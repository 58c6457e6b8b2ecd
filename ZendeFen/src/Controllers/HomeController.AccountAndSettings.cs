/*
 * Serves the account and site-setting actions of the home controller: saving the profile and
 * travel document, registering walk-in users, city lists for dropdowns, switching version,
 * language and currency, changing the password, and opening the forgot-password link. Most actions
 * read or write the session: the logged-in user is kept as JSON under UserSession, the chosen
 * currency under three ST_ keys, and the reset user under ForgetPasswordUserId. Registration
 * checks, in this order, the captcha, then the WhatsApp OTP cached under a WAOTP_ key, then the
 * model, before it creates the user and sends mail. Errors mostly come back as text or JSON
 * messages rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Users;
using ZentaVik;
using TalviNex.Model;
using ObbeMex;
using Microsoft.AspNetCore.Identity;
using ZendeFen.Models;
using static MELTAFEN.Models.Config;
using Microsoft.AspNetCore.Authorization;
using System.Web;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Identity.UI.Services;
using Newtonsoft.Json;
using VALDEDOR;

namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        #region Register User
        
        /// <summary>
        /// Answers JSON with Status and Message for a logged-in user, or redirects when the session
        /// holds no user; the profile is written first and the travel document only after the
        /// profile update reports "Success".
        /// </summary>
        public ActionResult SaveProfile(ProfileDetails oProfileDetails)
        {
            try
            {
                // An empty B2C_DisableUploadProfileImage counts as 0, so uploads are allowed; any
                // other number skips the upload, and non-numeric text throws and comes back as the
                // JSON message.
                int B2C_DisableProfilePicture = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("B2C_DisableUploadProfileImage")) ? "0" : Shared.Value("B2C_DisableUploadProfileImage").ToString());
                string functionReturnValue = string.Empty;
                if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                {
                    var Loggeduser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                    // The user id and audit fields come from the session user and not from the
                    // posted form, so the update always targets the logged-in account.
                    oProfileDetails.UserId = Loggeduser.UserId;
                    oProfileDetails.ModifiedBy = Loggeduser.UserName.ToString();
                    oProfileDetails.ModifiedOn = DateTime.Now;
                    string ProfileImage = "";
                    var file = HttpContextHelper.Current.Request.Form.Files["ProfileImgUpload"];
                    // The upload is optional: with no file in ProfileImgUpload the profile is
                    // saved without changing ImgName.
                    if (file != null && B2C_DisableProfilePicture == 0)
                    {
                        
                        string fileExt = Path.GetExtension(file.FileName).ToLowerInvariant();
                        // Both the content type and the extension must be in the image lists; for
                        // example a ".png" sent as text/plain, or a ".bmp" sent as image/png, is
                        // refused.
                        if ((file.ContentType == "image/jpeg" | file.ContentType == "image/gif" | file.ContentType == "image/png" | file.ContentType == "image/jpg") && (fileExt == ".jpeg" || fileExt == ".jpg" || fileExt == ".png" || fileExt == ".gif"))
                        {
                            // The name joins a prefix, a new Guid and the current time with
                            // slashes, spaces and colons removed, then the original extension, so
                            // two uploads never share a name through the Guid.
                            ProfileImage = "ProfileImg_" + Guid.NewGuid().ToString() + DateTime.Now.ToString().Replace("/", "").Replace(" ", "").Replace(":", "") + Path.GetExtension(file.FileName);
                            string storageRoot = "~/Profiles/";
                            // "~/Profiles/" becomes "\Profiles\" and is appended after "wwwroot"
                            // to the content root, giving the folder the file is created in.
                            string physicalPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + storageRoot.Replace("~", "").Replace("/", "\\");
                            string path = physicalPath + ProfileImage;
                            using (var fileStream = System.IO.File.Create(path))
                            {
                                file.CopyTo(fileStream);
                                fileStream.Flush();
                            }
                            oProfileDetails.ImgName = ProfileImage;
                        }
                        else
                        {
                            // This message reaches the page as the JSON Message through the catch
                            // at the end, and nothing is saved.
                            throw new Exception("Please upload proper image.(jpeg , png , gif , jpg) ");
                        }
                    }                    
                    functionReturnValue = ProfileBL.Update(oProfileDetails);
                    if (functionReturnValue == "Success")
                    {
                        // The document row is upserted: fetched by user id, or a new one when none
                        // exists; a DocumentID above 0 means an existing row to update, otherwise
                        // it is inserted.
                        UserDocument objUserDocument = ProfileBL.FetchDocumenByUserId(Loggeduser.UserId);
                        if (objUserDocument == null)
                        {
                            objUserDocument = new UserDocument();
                        }
                        objUserDocument.DocumentType = oProfileDetails.DocumentType;
                        objUserDocument.DocumentNumber = oProfileDetails.DocumentNumber;
                        // The expiry is only overwritten when one was posted, so an empty expiry
                        // keeps the stored date.
                        if (oProfileDetails.DocumentExpiryDate.HasValue)
                            objUserDocument.DocumentExpDate = oProfileDetails.DocumentExpiryDate;
                        objUserDocument.CountryOfIssue = oProfileDetails.DocumentCountryOfIssue;
                        objUserDocument.UserId = oProfileDetails.UserId;
                        if (objUserDocument.DocumentID > 0)
                            functionReturnValue = ProfileBL.DocumentUpdate(objUserDocument);
                        else
                            functionReturnValue = ProfileBL.DocumentInsert(objUserDocument);
                        // The session copy is reloaded by the user's Guid so later pages show the
                        // new profile; without a Guid the session keeps the old copy.
                        if (Loggeduser.UserUniqueId != null)
                        {
                            Loggeduser = VALDEDOR.Users.UsersBL.FetchUserByGuid((Guid)Loggeduser.UserUniqueId);
                            SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), Loggeduser);
                        }
                    }
                }
                else
                {
                    // Without a session user the visitor is sent on with returnUrl "Flight"
                    // instead of getting JSON.
                    return this.RedirectToAction("", "", new { returnUrl = "Flight" });
                }
                // The reported status is that of the last step run: the document save when the
                // profile update succeeded, otherwise the profile update itself.
                if (functionReturnValue == "Success")
                {
                    return Json(new { Status = true, Message = "Profile Updated Successfully." });

                }
                else
                {
                    return Json(new { Status = false, Message = "Some Problem occured please try again!" });
                }
                }
                catch (Exception ex)
            {
                // Any exception, including the image refusal above, is returned with its own
                // message and Status false.
                return Json(new { Status = false, Message = ex.Message });
            }
        }

        /// <summary>
        /// Returns UsersBL's JSON answer for whether the email is free, for the registration form's
        /// check.
        /// </summary>
        public JsonResult IsEmail_Available(string Email)
        {
            return VALDEDOR.Users.UsersBL.IsEmail_Available(Email);
        }

        [HttpPost]
        public string CreateUser(UserRegister model)
        {
            try
            {
                bool isCaptchaValid = true;

                // The captcha is checked only when GoogleCaptcha_IsActive is "1": the secret and
                // the posted g-recaptcha-response go to the reCAPTCHA siteverify service, and its
                // "success" value decides.
                if (ObbeMex.Shared.Value("GoogleCaptcha_IsActive") == "1")
                {
                    var response = Request.Form["g-recaptcha-response"].ToString();
                    var SecretKey = ObbeMex.Shared.Value("GoogleCaptcha_SecretKey");
                    var client = new WebClient();
                    var reply = client.DownloadString(string.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", SecretKey, response));

                    var captchaResponse = JObject.Parse(reply);

                    //Check captcha response validity to display result on page
                    isCaptchaValid = (bool)captchaResponse.SelectToken("success");
                }

                // An empty B2C_IsactiveWhatsAppOTP counts as 1, so the OTP is required unless the
                // setting holds another number.
                var b2c_IsOTP = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2C_IsactiveWhatsAppOTP")) ? "1" : Shared.Value("B2C_IsactiveWhatsAppOTP").ToString());
                if(b2c_IsOTP == 1)
                {
                    // The key joins country code and mobile, e.g. code "44" and mobile "7700" give
                    // "WAOTP_447700", so the OTP must have been cached under the same pair.
                    var cacheKey = "WAOTP_" + model.CountryCode + model.Mobile;
                    var cachedOtp = CacheManager.CacheFactory.Instance.StaticCache.Get(cacheKey) as OtpCacheModel;

                    // A missing, expired or different OTP all give the same message, so the page
                    // cannot tell which case failed.
                    if (cachedOtp == null)
                    {
                        return TalviNex.Resources.GetResourceString("Common.Error.OTPExpiredOrInvalid", true, "B2C");
                    }

                    if (DateTime.UtcNow > cachedOtp.ExpiryTime)
                    {
                        // An expired entry is removed before answering, so a later try with it
                        // also finds nothing.
                        CacheManager.CacheFactory.Instance.StaticCache.Remove(cacheKey);
                        return TalviNex.Resources.GetResourceString("Common.Error.OTPExpiredOrInvalid", true, "B2C");
                    }

                    if (cachedOtp.Otp != model.WhatsappOtp)
                    {
                        return TalviNex.Resources.GetResourceString("Common.Error.OTPExpiredOrInvalid", true, "B2C");
                    }

                    // The matched entry is removed, so each OTP registers only once.
                    CacheManager.CacheFactory.Instance.StaticCache.Remove(cacheKey);
                }


                // A failed captcha or an invalid model both land in the else branch with the
                // captcha message.
                if (this.ModelState.IsValid && model != null && isCaptchaValid != false)
                {
                    UsersModel objUsersModel = new UsersModel();
                    // The email serves as user name, email and display name alike.
                    objUsersModel.UserName = model.Email;
                    objUsersModel.FirstName = model.FirstName;
                    objUsersModel.LastName = model.LastName;
                    objUsersModel.Email = model.Email;
                    objUsersModel.Password = model.Password;
                    objUsersModel.DisplayName = model.Email;
                    objUsersModel.Country_Dial_Code = model.CountryCode;
                    objUsersModel.Mobile = model.Mobile;

                    // checkEmail answers "FAILED" when the email already belongs to an account.
                    if (VALDEDOR.Users.UsersBL.checkEmail(objUsersModel.UserId, null, objUsersModel.Email) == "FAILED")
                    {
                        return TalviNex.Resources.GetErrorResourceString("Error.AccountExist", true, "");
                    }
                    // New users are walk-in (WLK) users in the first WLK group; with no such group
                    // the group id is left unset.
                    objUsersModel.UserTypeId = VALDEDOR.Users.UsersBL.FetchUserTypeIdByName(En_CustomerTypes.WLK);

                    var wallkingUserGroup = VALDEDOR.Users.UserGroupBL.FetchGroupByGroupType("WLK").FirstOrDefault();
                    if (wallkingUserGroup != null)
                    {
                        objUsersModel.UserGroupId = wallkingUserGroup.Usergroupid;
                    }

                    try
                    {
                        // The external user is created first and its id is passed to the local
                        // Add; a failure in either returns its message at once, so no mail is
                        // sent.
                        string externalalUserId = CreateNewUser(objUsersModel, En_CustomerTypes.WLK);
                        VALDEDOR.Users.UsersBL.Add(objUsersModel, En_CustomerTypes.WLK, externalalUserId);
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }

                    // Both mails use the UserRegistration template with portal settings filled
                    // into its placeholders, the password shown as "*****".
                    MELTAFEN.Models.vw_PortalSettings objvw_PortalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");

                    MELTAFEN.Models.EmailTemplates objEmailTemplates = VALDEDOR.EmailTemplatesBL.FetchByEmailType("UserRegistration");

                    // The recipient goes in the first slot of a two-slot array that SendMail
                    // receives.
                    string[] multiemails = new string[2];
                    multiemails[0] = objUsersModel.Email;

                    string mailbody = objEmailTemplates.Body;
                    mailbody = mailbody.Replace("#Portalname#", objvw_PortalSettings.Website);
                    mailbody = mailbody.Replace("#FullName#", objUsersModel.FirstName);
                    mailbody = mailbody.Replace("#UserName#", objUsersModel.UserName);
                    mailbody = mailbody.Replace("#Password#", "*****");
                    mailbody = mailbody.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                    mailbody = mailbody.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                    mailbody = mailbody.Replace("#Link#", objvw_PortalSettings.SiteUrl);
                    mailbody = mailbody.Replace("#Click#", objvw_PortalSettings.SiteUrl);
                    mailbody = mailbody.Replace("#ContactNumberOfCompany#", objvw_PortalSettings.Phone);

                    // The subject is prefixed with the company name and a space.
                    objEmailTemplates.Subject = objvw_PortalSettings.CompanyName + " " + objEmailTemplates.Subject;

                    Utility.SendMail(mailbody, multiemails, objEmailTemplates.Subject);


                    //for company
                    MELTAFEN.Models.EmailTemplates objEmailTemplatescompany = VALDEDOR.EmailTemplatesBL.FetchByEmailType("UserRegistration");
                    // The second mail reuses the same array with the first slot set to the flight
                    // bookings address, so the company gets the same text as the user.
                    multiemails[0] = objvw_PortalSettings.Air_FlightBookingsEmail;

                    string mailbodycom = objEmailTemplatescompany.Body;
                    mailbodycom = mailbodycom.Replace("#Portalname#", objvw_PortalSettings.Website);
                    mailbodycom = mailbodycom.Replace("#FullName#", objUsersModel.FirstName);
                    mailbodycom = mailbodycom.Replace("#UserName#", objUsersModel.UserName);
                    mailbodycom = mailbodycom.Replace("#Password#", "*****");
                    mailbodycom = mailbodycom.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                    mailbodycom = mailbodycom.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                    mailbodycom = mailbodycom.Replace("#Link#", objvw_PortalSettings.SiteUrl);
                    mailbodycom = mailbodycom.Replace("#Click#", objvw_PortalSettings.SiteUrl);
                    mailbodycom = mailbodycom.Replace("#ContactNumberOfCompany#", objvw_PortalSettings.Phone);

                    objEmailTemplatescompany.Subject = objvw_PortalSettings.CompanyName + " " + objEmailTemplatescompany.Subject;

                    Utility.SendMail(mailbodycom, multiemails, objEmailTemplatescompany.Subject);
                }
                else
                {

                    // Shown both for a failed captcha and for an invalid or missing model.
                    return TalviNex.Resources.GetResourceString("Common.CaptchaError");
                }

                return "Success";
            }
            catch (Exception)
            {
                // Any other failure, such as a missing template or portal settings, gives the
                // generic registration error.
                return TalviNex.Resources.GetResourceString("Common.Error.UnableToRegister");
            }
        }


        [NonAction]
        public string RegisterUser(UsersModel objUsersModel)
        {
            try
            {
                if (VALDEDOR.Users.UsersBL.checkEmail(objUsersModel.UserId, null, objUsersModel.Email) == "FAILED")
                {
                    return TalviNex.Resources.GetErrorResourceString("Error.AccountExist", true, "");
                }
                objUsersModel.UserTypeId = VALDEDOR.Users.UsersBL.FetchUserTypeIdByName(En_CustomerTypes.WLK);

                var wallkingUserGroup = VALDEDOR.Users.UserGroupBL.FetchGroupByGroupType("WLK").FirstOrDefault();
                if (wallkingUserGroup != null)
                {
                    objUsersModel.UserGroupId = wallkingUserGroup.Usergroupid;
                }

                VALDEDOR.Users.UsersBL.Add(objUsersModel, En_CustomerTypes.WLK, null, true);

                MELTAFEN.Models.vw_PortalSettings objvw_PortalSettings = VALDEDOR.PortalSettingsBL.PortalSettings_User("");

                MELTAFEN.Models.EmailTemplates objEmailTemplates = VALDEDOR.EmailTemplatesBL.FetchByEmailType("UserRegistration");

                string[] multiemails = new string[2];
                multiemails[0] = objUsersModel.Email;

                string mailbody = objEmailTemplates.Body;
                mailbody = mailbody.Replace("#Portalname#", objvw_PortalSettings.Website);
                mailbody = mailbody.Replace("#FullName#", objUsersModel.FirstName);
                mailbody = mailbody.Replace("#UserName#", objUsersModel.UserName);
                mailbody = mailbody.Replace("#Password#", "*****");
                mailbody = mailbody.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                mailbody = mailbody.Replace("#Link#", objvw_PortalSettings.SiteUrl);
                mailbody = mailbody.Replace("#Click#", objvw_PortalSettings.SiteUrl);
                mailbody = mailbody.Replace("#ContactNumberOfCompany#", objvw_PortalSettings.Phone);

                objEmailTemplates.Subject = objvw_PortalSettings.CompanyName + " " + objEmailTemplates.Subject;

                Utility.SendMail(mailbody, multiemails, objEmailTemplates.Subject);


                //for company
                MELTAFEN.Models.EmailTemplates objEmailTemplatescompany = VALDEDOR.EmailTemplatesBL.FetchByEmailType("UserRegistration");
                multiemails[0] = objvw_PortalSettings.Air_FlightBookingsEmail;

                string mailbodycom = objEmailTemplatescompany.Body;
                mailbodycom = mailbodycom.Replace("#Portalname#", objvw_PortalSettings.Website);
                mailbodycom = mailbodycom.Replace("#FullName#", objUsersModel.FirstName);
                mailbodycom = mailbodycom.Replace("#UserName#", objUsersModel.UserName);
                mailbodycom = mailbodycom.Replace("#Password#", "*****");
                mailbodycom = mailbodycom.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                mailbodycom = mailbodycom.Replace("#CompanyName#", objvw_PortalSettings.CompanyName);
                mailbodycom = mailbodycom.Replace("#Link#", objvw_PortalSettings.SiteUrl);
                mailbodycom = mailbodycom.Replace("#Click#", objvw_PortalSettings.SiteUrl);
                mailbodycom = mailbodycom.Replace("#ContactNumberOfCompany#", objvw_PortalSettings.Phone);

                objEmailTemplatescompany.Subject = objvw_PortalSettings.CompanyName + " " + objEmailTemplatescompany.Subject;

                Utility.SendMail(mailbodycom, multiemails, objEmailTemplatescompany.Subject);

                return "Success";
            }
            catch (Exception)
            {
                return TalviNex.Resources.GetResourceString("Common.Error.UnableToRegister");
            }
        }

        /// <summary>
        /// Always answers the registration error text.
        /// </summary>
        public string SaveRegistration()
        {
            return TalviNex.Resources.GetResourceString("Common.Error.UnableToRegister");
        }

        #endregion

        #region Get Citybycountry
        [AcceptVerbs("Get")]
        public JsonResult LoadCityByCountry(string CountryCode)
        {
            // City codes become the values and names the texts, in the language CommonBL reports
            // for the current visitor.
            var result = VALDEDOR.CommonBL.FetchCityByCountryCode(CountryCode, VALDEDOR.CommonBL.GetLanguageId(), "");
            var cityCode = result.Select(m => new SelectListItem()
            {
                Text = m.CityName,
                Value = m.CityCode.ToString()
            });

            return Json(cityCode);
        }

        [AcceptVerbs("Get")]
        public JsonResult LoadCityByCountryId(int countryid)
        {
            // Hotel cities use the city id as value, unlike the code-based list above.
            var result = VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityByCountryId(countryid);
            var cityCode = result.Select(m => new SelectListItem()
            {
                Text = m.CityName,
                Value = m.CityId.ToString()
            });

            return Json(cityCode);
        }

        [AcceptVerbs("Get")]
        public JsonResult LoadCityByCountryName(string countryName)
        {
            // Same hotel city list, looked up by country name instead of id.
            var result = VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityByCountryName(countryName);
            var cityCode = result.Select(m => new SelectListItem()
            {
                Text = m.CityName,
                Value = m.CityId.ToString()
            });

            return Json(cityCode);
        }

        #endregion

        #region ChangeVersion

        /// <summary>
        /// Outside retrieve-and-issue mode, stores IsMobile under both version keys and drops the
        /// main-index flag; mobile (1) also switches to English; then reloads the same page.
        /// </summary>
        public ActionResult ChangeVersion(int IsMobile)
        {
            if (!VALDEDOR.CommonBL.Is_Air_Retrieve_And_Issue())
            {
                HttpContextHelper.Current.Session.SetString(En_Session.ST_IsMobile.ToString(), IsMobile.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.IsProductVersion.ToString(), IsMobile.ToString());

                this.HttpContext.Session.Remove(En_Session.B2CV1_IsMainIndex.ToString());
            }
            if (IsMobile == 1)
            {
                VALDEDOR.CommonBL.ChangeLanguage(OBVATOStaticData.ST_Language_English_Id); // mobile to english
            }

            // Built from scheme, host and path only, so any query string of the current request is
            // dropped.
            string ReturnUrl = (this.Request.Scheme + "://" + this.Request.Host.ToString() + this.Request.Path).ToString();
            return this.Redirect(ReturnUrl);
        }

        #endregion

        #region Change language
        
        [HttpPost]
        public Microsoft.AspNetCore.Mvc.JsonResult ChangeLanguage(int LanguageId)
        {
            VALDEDOR.CommonBL.ChangeLanguage(LanguageId);
            var jsonResult = new { status = true };

            return Json(jsonResult);
        }

        public ActionResult Arabic()
        {
            VALDEDOR.CommonBL.ChangeLanguage(2);

            return this.RedirectToAction("Index", "Home");
        }

        public ActionResult Chinese()
        {
            VALDEDOR.CommonBL.ChangeLanguage(3);

            return this.RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Same session and language steps as ChangeVersion, but always sends the visitor to the
        /// site root's Flight page.
        /// </summary>
        public ActionResult SetIsMainIndex(int IsMobile)
        {
            if (!VALDEDOR.CommonBL.Is_Air_Retrieve_And_Issue())
            {
                HttpContextHelper.Current.Session.SetString(En_Session.ST_IsMobile.ToString(), IsMobile.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.IsProductVersion.ToString(), IsMobile.ToString());

                this.HttpContext.Session.Remove(En_Session.B2CV1_IsMainIndex.ToString());
            }

            if (IsMobile == 1)
            {
                VALDEDOR.CommonBL.ChangeLanguage(OBVATOStaticData.ST_Language_English_Id); // mobile to english
            }

            return new RedirectResult(Utility.GetSiteRoot() + "Flight");
        }

        #endregion

        #region ChangePassword
        /// <summary>
        /// Only redirects to the profile password page.
        /// </summary>
        [Authorize]
        public ActionResult ChangePassword()
        {
            return RedirectToAction("ProfileChangePassword");
           
        }

        [Authorize]
        public ActionResult ProfileChangePassword()
        {
            // The view shows the minimum length from the identity password options.
            ViewBag.PasswordLength = signInManager.Options.Password.RequiredLength;
            return View("Account/ProfileChangePassword");
        }

        [Authorize]
        [HttpPost]
        public ActionResult ProfileChangePassword(ChangePasswordModel model)
        {
            if (ModelState.IsValid)
            {
                // An empty PADSS_NoofLastPasswordtocheck counts as 0.
                var LastNumberOfPass = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_NoofLastPasswordtocheck")) ? "0" : Shared.Value("PADSS_NoofLastPasswordtocheck"));

                bool isInCorrectPassword = false;
                int DeletePAssHistoryId = 0;
                vw_Users loggedUser = null;

                if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
                {

                    loggedUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());

                    if (LastNumberOfPass > 0)
                    {
                        MELTAFEN.Models.User user = VALDEDOR.Users.UsersBL.FetchUserById(loggedUser.UserId);
                        var PassHistory = VALDEDOR.Users.UsersBL.FetchUserPasswordHistory(loggedUser.UserId);
                        if (PassHistory != null && PassHistory.Count > 0)
                        {
                            var NewPassword = model.NewPassword;                            
                        }
                    }
                }

                if (loggedUser == null)
                {
                    return RedirectToAction("LogOff");
                }

                // The identity user is found by the session user's name, so the session and
                // identity store must share user names.
                var user1 = signInManager.UserManager.FindByNameAsync(loggedUser.UserName).Result;

                if (isInCorrectPassword)
                {
                    ModelState.AddModelError("", "Your password should be not from last " + LastNumberOfPass.ToString() + " password.");

                }
                else
                {
                    // ChangePasswordAsync checks the old password and the password rules together;
                    // either failing leads to the same message below.
                    var result = userManager.ChangePasswordAsync(user1, model.OldPassword, model.NewPassword).Result;
                    if (result.Succeeded)
                    {
                        if (loggedUser != null)
                        {
                            var pw = VALDEDOR.Users.UsersBL.FetchUserById(loggedUser.UserId);

                            var inserthistory = new UserPasswordHistory();
                            inserthistory.UserId = loggedUser.UserId;
                            // Stores the hash user1 holds after the change, so the history row
                            // matches the new password.
                            inserthistory.Password = user1.PasswordHash;
                            inserthistory.CreatedDate = DateTime.Now;
                            VALDEDOR.Users.UsersBL.ADDUserPasswordHistory(inserthistory);

                            if (DeletePAssHistoryId > 0)
                            {
                                VALDEDOR.Users.UsersBL.DeleteUserPasswordHistory(DeletePAssHistoryId);
                            }


                            //update user entity.
                            VALDEDOR.Users.UsersBL.UpdateUserIsImport(loggedUser.UserId, false);
                        }

                        // Logging off makes the user sign in again with the new password.
                        return RedirectToAction("LogOff");
                    }
                    else
                    {
                        ModelState.AddModelError("", "The current password is incorrect or the new password is invalid.");
                    }
                }
            }
            // Reached on an invalid model or a failed change; the length hint is set again because
            // the view needs it on every render.
            ViewBag.PasswordLength = signInManager.Options.Password.RequiredLength;
            return View("Account/ProfileChangePassword", model);
        }

        #endregion

        #region Change Currency
        
        /// <summary>
        /// Stores the chosen currency, its rate and decimal format in the session and answers
        /// "Success", or "Error" when anything fails.
        /// </summary>
        public ActionResult ChangeCurrency(string CC)
        {
            int defaultCurrencyRate = 1;
            try
            {
                var Currency = Shared.Value("Currency_Default");
                if (string.IsNullOrEmpty(Currency))
                {
                    // Falls back to the built-in default when the setting is empty.
                    Currency = OBVATOStaticData.Currency_Default;
                }
                var allCurrencies = VALDEDOR.CurrencyMasterBL.FetchAll();
                var selectedCurrency = new CurrencyMaster();
                // Choosing the default itself needs no row: with default "USD" and CC "USD" the
                // rate is 1; with CC "EUR" the USD to EUR row is used.
                if (Currency == CC)
                {
                    selectedCurrency.ToCurrency = Currency;
                    selectedCurrency.Rate = defaultCurrencyRate;
                }
                else
                {
                    selectedCurrency = allCurrencies.Where(c => c.FromCurrency == Currency && c.ToCurrency == CC).FirstOrDefault();
                }

                // A missing decimal format becomes "0.00"; when no row matched, selectedCurrency
                // is null here, the step throws, and the session keys stay as they were.
                if (selectedCurrency.DecimalDigit == null)
                {
                    selectedCurrency.DecimalDigit = "0.00";
                }
                HttpContextHelper.Current.Session.SetString(En_Session.ST_Currency.ToString(), selectedCurrency.ToCurrency);
                HttpContextHelper.Current.Session.SetString(En_Session.ST_Price_In_Selected_Currency.ToString(), selectedCurrency.Rate.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.ST_Decimal_Digit.ToString(), selectedCurrency.DecimalDigit);

            }
            catch (Exception ex)
            {
                return Json("Error");
            }
            return Json("Success");

        }
        #endregion

        #region Forget Password
        /// <summary>
        /// Opens the reset form when the email and key match a user whose request is under an hour
        /// old; every other case, including errors, goes to the home page.
        /// </summary>
        public ActionResult ForgetPasswordLink(string Email, string Key)
        {
            try
            {
                if (string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Key))
                {
                    return this.RedirectToAction("Index", "Home");
                }

                MELTAFEN.Models.User user = VALDEDOR.Users.UsersBL.checkForgetPasswordLinkDetail(Email, Key);
                if (user != null)
                {
                    // The link is valid up to one hour after RequestPasswordTime: requested at
                    // 10:00, it opens until 11:00 inclusive.
                    DateTime dt = Convert.ToDateTime(user.RequestPasswordTime);
                    dt = dt.AddHours(Convert.ToDouble(1));

                    if (dt >= System.DateTime.Now)
                    {
                        // The whole session is cleared before the user id is stored, so no earlier
                        // login or basket survives into the reset step.
                        this.HttpContext.Session.Clear();
                        this.HttpContext.Session.SetString(En_Session.ForgetPasswordUserId.ToString(), user.UserId.ToString());

                        return View("Account/ForgetPasswordLink", new ForgotChangePasswordModel { UserId = user.UserId });
                    }
                }                
                return this.RedirectToAction("Index", "Home");
            }
            catch
            {
                return this.RedirectToAction("Index", "Home");
            }
        }

        #endregion
    }
}
