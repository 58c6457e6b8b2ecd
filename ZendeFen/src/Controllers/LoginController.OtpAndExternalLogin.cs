/*
 * Handles the one-time password (OTP) step before a B2B ticket is issued, links that reset
 * two-factor sign-in, external single sign-on through ASP.NET Core Identity, and a refresh of the
 * logged-in agency's credit balance. The OTP steps must run in order.
 * SendOtpbyEmailForIssueTicketB2B creates the code and stores it, with its request time, in
 * session. VerifyOTPForIssueTicketB2B checks it against the timeout and counts failures.
 * IssueTicketB2BByOTP then consumes the verified flag once. ExternalLogin starts a challenge whose
 * callback is VerifyExternalLogin, and VerifyExternalUser decides whether to start it. These calls
 * share state only through session keys, so calls made out of order see missing or stale values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;
using TalviNex;
using VALDEDOR;
using MELTAFEN;
using MELTAFEN.Models;
using Microsoft.Extensions.Configuration;
using ObbeMex;
using ZentaVik;
using System.Text.RegularExpressions;
using System.Data;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;
using ZendeFen.Models;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Authentication;

namespace ZendeFen.Controllers
{
    public partial class LoginController : Controller
    {
        #region For B2C Controls

        /// <summary>
        /// Creates a four-digit OTP, saves it on the user record, in session and on the current
        /// search, and sends it by email and, when a mobile number exists, by SMS. It returns
        /// "Success" whenever no exception escapes, even if no message was sent.
        /// </summary>
        public JsonResult SendOtpbyEmailForIssueTicketB2B(string UserName, string Module, string Firstname, string Lastname)
        {
            try
            {
                string otpActivationtimeout = "";
                // Clearing these three keys first stops an earlier code, verified flag or failure
                // count from carrying over into this request. The counter is reset only here.
                HttpContextHelper.Current.Session.Remove(En_Session.SessionOTP.ToString());
                HttpContextHelper.Current.Session.Remove(En_Session.IsIssueTicketB2BOtpVarified.ToString());
                HttpContextHelper.Current.Session.Remove("IssueTicketB2BOtpAttempts");

                // Leading zeros are stripped before lookup, so "00123" is looked up as "123".
                // VerifyExternalUser trims names the same way.
                UserName = UserName.TrimStart(new Char[] { '0' });
                CoreIdentityUser result = signInManager.UserManager.FindByNameAsync(UserName).Result;

                // Generate Random no. 
                int r = 0; DateTime reqtime;
                // The timeout is in seconds and defaults to 10 when the setting is empty.
                // VerifyOTPForIssueTicketB2B reads the same setting, so the text sent to the user
                // and the check agree.
                int otp_Activation_Time_Seconds = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_OTPActivationtimeout")) ? 10 : Convert.ToInt32(Shared.Value("B2B_OTPActivationtimeout")));
                // Minutes and Seconds are TimeSpan components, not totals. For 90 seconds the text
                // becomes "1 minutes30 seconds". For 3700 seconds the hour is dropped, giving "1
                // minutes40 seconds". For 0 the text stays empty.
                int Minutes = Convert.ToInt32(TimeSpan.FromSeconds(otp_Activation_Time_Seconds).Minutes);
                int Seconds = Convert.ToInt32(TimeSpan.FromSeconds(otp_Activation_Time_Seconds).Seconds);
                if (Minutes > 0)
                {
                    otpActivationtimeout += Minutes.ToString() + " minutes";
                }

                if (Seconds > 0)
                {
                    otpActivationtimeout += Seconds.ToString() + " seconds";
                }
                // Only the first slot of the two-element recipient array is ever filled, and only
                // when the email is accepted.
                string[] mailId = new string[2];
                string mob_no = "";
                string UserNameForSMS = "";
                bool validMail = false;
                // The pattern has no anchors and lists only lowercase letters, so it succeeds if
                // any part of the address matches. The check at 90 also accepts any text that
                // contains both '@' and '.'.
                Regex matchInvalideEmail = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");
                // If no identity user exists, nothing is generated, r stays 0, and the method
                // still logs and returns "Success".
                if (result != null)
                {
                    vw_Users vw_Users = VALDEDOR.Users.UsersBL.FetchUserByGuid(Guid.Parse(userManager.FindByNameAsync(UserName).Result.Id));
                    if (vw_Users != null)
                    {
                        MELTAFEN.Models.User user = VALDEDOR.Users.UsersBL.FetchUsersByUserId(vw_Users.UserId);
                        if (user != null && user.OTPRequestDate != null)
                        {
                            // The upper bound of GetInt32 is exclusive, so the code is always
                            // between 1000 and 9998. Both branches do the same thing: any earlier
                            // OTP on the user record is replaced.
                            r = RandomNumberGenerator.GetInt32(1000, 9999);
                            reqtime = DateTime.Now;
                            user.OTP = r;
                            user.OTPRequestDate = reqtime;
                            VALDEDOR.Users.UsersBL.UpdateUser(user);
                        }
                        else
                        {
                            r = RandomNumberGenerator.GetInt32(1000, 9999);
                            reqtime = DateTime.Now;
                            user.OTP = r;
                            user.OTPRequestDate = reqtime;
                            VALDEDOR.Users.UsersBL.UpdateUser(user);
                        }
                        // The time is stored as text. The verify step parses it back with
                        // Convert.ToDateTime, so both steps depend on the same culture's date
                        // format.
                        HttpContextHelper.Current.Session.SetString(En_Session.OTPRequestTime.ToString(), reqtime.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.SessionOTP.ToString(), r.ToString());
                        HttpContextHelper.Current.Session.SetString(En_Session.OTPDigits.ToString(), r.ToString());
                        // Only groups with IsB2BIssueTicketByOTP get an email or SMS. Otherwise
                        // validMail stays false, but the code is still stored and can be verified.
                        UserGroup userGroup = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(vw_Users.UserId);
                        if (userGroup.IsB2BIssueTicketByOTP)
                        {
                            validMail = matchInvalideEmail.IsMatch(vw_Users.Email);
                            if (validMail == false && (vw_Users.Email.Contains("@") && vw_Users.Email.Contains(".")))
                            {
                                validMail = true;
                            }
                            if (validMail)
                            {
                                mailId[0] = vw_Users.Email;
                                // UserName is replaced with the first name here. The email
                                // greeting and the log line below then use the first name instead
                                // of the login name.
                                UserName = vw_Users.FirstName;
                                mob_no = vw_Users.Mobile;
                                UserNameForSMS = vw_Users.FirstName + " " + vw_Users.LastName;
                            }
                            else
                            {
                                // This message goes only to ViewBag. The JSON result this method
                                // returns does not include it.
                                ViewBag.errormsg = "Invalid Email.";
                            }
                        }
                    }
                }


                // Sending OTP to email address
                if (validMail)
                {
                    // Any failure while building or sending the email or SMS returns the text at
                    // 143 instead of "Success". The log entry and the search-detail update are
                    // then skipped, but the stored code stays valid.
                    try
                    {
                        // The company name from portal settings fills the template and is also
                        // added in front of the subject.
                        vw_PortalSettings setting = PortalSettingsBL.PortalSettings_User("");
                        EmailTemplates tp = EmailTemplatesBL.FetchByEmailType("OTPVerification");
                        string emailbody = tp.Body;
                        emailbody = emailbody.Replace("#UserName#", UserName);
                        emailbody = emailbody.Replace("#CompanyName#", setting.CompanyName);
                        emailbody = emailbody.Replace("#OTP#", Convert.ToString(r));
                        emailbody = emailbody.Replace("#OTPUSEDFOR#", "");
                        emailbody = emailbody.Replace("#OTPActivationtimeout#", otpActivationtimeout);
                        tp.Subject = setting.CompanyName + " " + tp.Subject;
                        Utility.SendMail(emailbody, mailId, tp.Subject);

                        if (!string.IsNullOrEmpty(mob_no))
                        {
                            string smsMessage = TalviNex.Resources.GetResourceString("Common.SendOTPSMSForIssueTicket", true, "B2B");
                            // If the SMS resource text lacks the #OTP# placeholder, the whole
                            // message is replaced by the bare digits, so the code is always
                            // delivered. The replacements that follow then find nothing to change.
                            if (!smsMessage.Contains("#OTP#"))
                            {
                                smsMessage =Convert.ToString(r);
                            }                         
                            smsMessage = smsMessage.Replace("#UserName#", UserNameForSMS);
                            // First and last names are joined with no space between them.
                            smsMessage = smsMessage.Replace("#PassengerName#", Firstname + Lastname);
                            smsMessage = smsMessage.Replace("#OTP#", Convert.ToString(r));
                            smsMessage = smsMessage.Replace("#OTPUSEDFOR#", "");
                            smsMessage = smsMessage.Replace("#OTPActivationtimeout#", otpActivationtimeout);
                            VALDEDOR.SMS.SMS_ServiceBL.SMSSend(mob_no, smsMessage, "SMSForLogin", string.Empty);
                        }
                    }
                    catch
                    {
                        return new JsonResult("enable to Send OTP");
                    }

                }

                // A null last name becomes a single space, so ToUpper is never called on null. The
                // passenger name in the log then ends with that space.
                Lastname = Lastname == null ? " " : Lastname.ToUpper();
                // The OTP is masked in the log, so the generated digits are never written there.
                string SearchJson = "User: " + UserName + " ,PassengerName: " + Firstname.ToUpper() + " " + Lastname + " ,OTP: ****";
                DBService.GenerateLog("", SearchJson, 0, En_ExecutionStatus.Success.ToString(), Module, "", "OTP");
                // SearchId is read from the session object of the product named by Module, and
                // stays 0 when that object is missing or Module matches no case.
                int SearchId = 0;
                if (Module == En_BookingType.Air.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSelect.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSelect.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.Hotel.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelSelect.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelSelect.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.Insurance.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsuranceList.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(En_Session.InsuranceList.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.MeetGreetSSR.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreetList.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(En_Session.MeetGreetList.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.ManualUtility.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.ManualServices.ManualService>(En_Session.ManualUtility.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.ManualServices.ManualService>(En_Session.ManualUtility.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.Visa.ToString())
                {
                    if (SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.VisaSearchRequest.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(En_Session.VisaSearchRequest.ToString()).SearchId;
                    }
                }
                else if (Module == En_BookingType.eWallet.ToString())
                {
                    // eWallet has no search object of its own. The air selection is tried first,
                    // then the hotel selection.
                    if (SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSelect.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(En_Session.AirSelect.ToString()).SearchId;
                    }
                    else  if (SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelSelect.ToString()) != null)
                    {
                        SearchId = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.HotelSelect.ToString()).SearchId;
                    }
                }
                // The OTP is written to the search details only when a search was found, so it is
                // tied to that search.
                if (SearchId > 0)
                {
                    CommonBL.UpdateOTPDetailInSearchDetails(SearchId, r);
                }
                return new JsonResult("Success");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns "true" only when the given text equals the session code and no more than the
        /// timeout has passed. The result is a string, not a bool.
        /// </summary>
        public string VerifyOTPForIssueTicketB2B(string OTP)
        {
            try
            {
                string varificationResult = "false";

                int otpActivationtimeout = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_OTPActivationtimeout")) ? 10 : Convert.ToInt32(Shared.Value("B2B_OTPActivationtimeout")));
                // The request time was saved by SendOtpbyEmailForIssueTicketB2B. The elapsed time
                // is measured with DateTime.Now on both sides.
                DateTime requestTime = Convert.ToDateTime(HttpContextHelper.Current.Session.GetString(En_Session.OTPRequestTime.ToString()));
                double totalSeconds = (DateTime.Now - requestTime).TotalSeconds;

                // Convert.ToInt32 rounds the elapsed seconds to the nearest integer before the
                // comparison. With a timeout of 10, an elapsed 10.4 becomes 10 and passes, while
                // 10.6 becomes 11 and fails. The code is compared first, so the elapsed time only
                // matters for a matching code.
                if (Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.SessionOTP.ToString())) == OTP.ToString() && otpActivationtimeout >= Convert.ToInt32(totalSeconds))
                {
                    varificationResult = "true";
                    // Removing the code on success means the same code cannot be verified twice.
                    // The verified flag set next is what IssueTicketB2BByOTP reads.
                    HttpContextHelper.Current.Session.Remove(En_Session.SessionOTP.ToString());
                    HttpContextHelper.Current.Session.SetString(En_Session.IsIssueTicketB2BOtpVarified.ToString(), "true");
                }
                else
                {
                    // An expired code counts as a failed attempt, the same as a wrong one. A
                    // missing counter starts at "0", so the first failure stores 1.
                    int otpAttempts = Convert.ToInt32(HttpContextHelper.Current.Session.GetString("IssueTicketB2BOtpAttempts") ?? "0") + 1;
                    HttpContextHelper.Current.Session.SetString("IssueTicketB2BOtpAttempts", otpAttempts.ToString());
                    // On the fifth failure the stored code is deleted, so every later attempt
                    // fails until SendOtpbyEmailForIssueTicketB2B issues a new code and resets the
                    // counter.
                    if (otpAttempts >= 5)
                    {
                        HttpContextHelper.Current.Session.Remove(En_Session.SessionOTP.ToString());
                    }
                }

                return varificationResult;

            }
            catch (Exception e)
            {

                throw e;
            }
        }
        /// <summary>
        /// Consumes the verified flag once. The first call after a successful verification returns
        /// "true", then the flag becomes "false". Later calls return "false" until verification
        /// succeeds again. The OTP argument is not read.
        /// </summary>
        public string IssueTicketB2BByOTP(string OTP)
        {
            try
            {
                string varificationResult = "false";
                // GetString returns null when the flag was never set, and Convert.ToBoolean turns
                // null into false, so a missing flag reads as not verified.
                if (Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.IsIssueTicketB2BOtpVarified.ToString())))
                {
                    varificationResult = "true";
                    HttpContextHelper.Current.Session.SetString(En_Session.IsIssueTicketB2BOtpVarified.ToString(), "false");
                }

                return varificationResult;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Handles an emailed link that turns off two-factor sign-in. It always ends with a
        /// redirect: home when an argument is missing, and the login page otherwise, whether or not
        /// the email and key matched.
        /// </summary>
        public ActionResult OneTime2FAForgetPasswordLink(string Email, string Key)
        {
            try
            {
                if (string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Key))
                {
                    return RedirectToAction("Index", "Home");
                }

                // checkForgetPasswordLinkDetail returns a user only for a matching email and key.
                // A non-matching link changes nothing and still goes to the login page.
                MELTAFEN.Models.User usr = VALDEDOR.Users.UsersBL.checkForgetPasswordLinkDetail(Email, Key);

                if (usr != null)
                {
                    CoreIdentityUser coreIdentityUser = userManager.FindByIdAsync(usr.UserUniqueId.Value.ToString()).Result;
                    if (coreIdentityUser != null)
                    {
                        // Two-factor sign-in is disabled and the authenticator key is reset, so
                        // the old authenticator app's codes stop working.
                        var resulttfa = userManager.SetTwoFactorEnabledAsync(coreIdentityUser, false).Result;
                        var resultttUAC = userManager.ResetAuthenticatorKeyAsync(coreIdentityUser).Result;
                        TempData["successmsg"] = TalviNex.Resources.GetResourceString("New2FACodeSuccessfullyUpdated,PleaseLogintocontinue", true, "B2C");

                        // The session's two-factor setup choice is cleared so no earlier choice
                        // carries into the next setup.
                        HttpContextHelper.Current.Session.Remove(En_Session.UserSetuptwoFAType.ToString());

                        MELTAFEN.Models.User adduser = VALDEDOR.Users.UsersBL.FetchUserById(usr.UserId);
                        adduser.RequestPasswordKey = null;
                        adduser.RequestPasswordTime = null;
                        // Emptying the request-password detail removes the key the link was
                        // checked against, so the same link will not match again.
                        VALDEDOR.Users.UsersBL.EmptyRequestPasswordDetail(usr.UserId);
                    }
                }


                return RedirectToAction("Index", "Login");
            }
            catch
            {
                return RedirectToAction("Index", "Login");
            }
        }

        /// <summary>
        /// Builds the external challenge for the given scheme. The callback is VerifyExternalLogin,
        /// and the session flag records that this request came from single sign-on.
        /// </summary>
        public IActionResult ExternalLogin(string provider)
        {
            var redirectUrl = Url.Action("VerifyExternalLogin");
            var properties = signInManager.ConfigureExternalAuthenticationProperties(provider, redirectUrl, null);
            HttpContext.Session.SetString("IsRequestedForSSO", "true");
            return new ChallengeResult(provider, properties);
        }

        /// <summary>
        /// Completes the external sign-in. It succeeds either through an existing provider login or
        /// by linking the provider to a local account found by the email claim. On success it
        /// leaves IsSSOSuccess and SSOUserName in session before redirecting to Index.
        /// </summary>
        public IActionResult VerifyExternalLogin()
        {
            bool isValid = false;
            ExternalLoginInfo info = signInManager.GetExternalLoginInfoAsync().Result;
            if (info == null)
            {
                isValid = false;
                TempData["login_errormsg"] = "Error loading external login information.";
                return RedirectToAction("Index");
            }
            TalviNex.Model.UserLogin loginModel = new TalviNex.Model.UserLogin();
            loginModel.UserName = info.Principal.FindFirstValue(ClaimTypes.Email);
            loginModel.Stage = En_UserLoginStage.Credential;
            // isPersistent is false and bypassTwoFactor is true, so a user already linked to this
            // provider is signed in without a second factor.
            var Loginresult = signInManager.ExternalLoginSignInAsync(info.LoginProvider, info.ProviderKey, false, true).Result;
            if (Loginresult.Succeeded)
            {
                isValid = true;
            }
            // A locked-out account stops here, before the email lookup can link or sign in.
            if (Loginresult.IsLockedOut)
            {
                isValid = false;
                TempData["login_errormsg"] = TalviNex.Resources.GetErrorResourceString("Error.AccountLock", true, "");
                return RedirectToAction("Index");
            }

            // The email lookup runs even after a successful sign-in. If no local user has that
            // email, the result is "User Not Found" even when the sign-in above succeeded.
            if (info.Principal.HasClaim(a => a.Type == ClaimTypes.Email))
            {

                var user = userManager.FindByEmailAsync(info.Principal.FindFirstValue(ClaimTypes.Email)).Result;
                if (user != null)
                {
                    var logins = userManager.GetLoginsAsync(user).Result;
                    // The provider is linked automatically only when the account has no external
                    // logins yet. An account already linked to another provider is not linked
                    // here, and unless the sign-in above succeeded the result is the generic
                    // error.
                    if (logins != null && logins.Count() == 0)
                    {
                        var userData = userManager.AddLoginAsync(user, info).Result;
                        if (userData.Succeeded)
                        {
                            // SignInAsync is called directly after linking, because the earlier
                            // ExternalLoginSignInAsync ran before the link existed.
                            signInManager.SignInAsync(user, false, info.LoginProvider).GetAwaiter().GetResult();

                            isValid = true;
                        }
                    }
                }
                else
                {
                    isValid = false;
                    TempData["login_errormsg"] = "User Not Found";
                    return RedirectToAction("Index");
                }
            }
            if (isValid)
            {
                loginModel.IsSSOSuccess = true;
                // SSOUserName is the email claim, not the provider key. It may be null if the
                // provider sent no email but the sign-in above still succeeded.
                HttpContext.Session.SetString("IsSSOSuccess", "true");
                HttpContext.Session.SetString("SSOUserName", loginModel.UserName);
                return RedirectToAction("Index");
            }
            else
            {
                TempData["login_errormsg"] = "Somthing Wrong";
                return RedirectToAction("Index");
            }
        }

        /// <summary>
        /// Starts single sign-on only when the B2B_IsSSOEnable setting is "1" and the user's group
        /// has EnableSSO. Otherwise, including for an unknown user name, it redirects to Index.
        /// </summary>
        public ActionResult VerifyExternalUser(string UserName)
        {
            UserName = UserName.TrimStart(new Char[] { '0' });

            // An empty setting counts as "0", which turns single sign-on off.
            int IsSSOEnable = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_IsSSOEnable")) ? "0" : Shared.Value("B2B_IsSSOEnable"));

            vw_Users vw_Users = null;

            CoreIdentityUser logInuser = signInManager.UserManager.FindByNameAsync(UserName).Result;
            if (logInuser != null)
            {
                vw_Users = VALDEDOR.Users.UsersBL.FetchUserByGuid(Guid.Parse(userManager.FindByNameAsync(UserName).Result.Id));
            }
            if (IsSSOEnable == 1 && vw_Users != null)
            {
                UserGroup userGroup = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(vw_Users.UserId);
                if (IsSSOEnable == 1 && userGroup.EnableSSO)
                {
                    // The challenge always uses the "Saml2" scheme, so it lands in
                    // VerifyExternalLogin like any other external login.
                    return (ActionResult)ExternalLogin("Saml2");
                }
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Returns JSON with code 1 and the formatted credit limit of the logged-in sub-agency or
        /// corporate. It returns code 0 with an empty string when the back office returns nothing,
        /// or code 0 with the exception message on failure.
        /// </summary>
        public JsonResult Refresh_Balance()
        {
            int IsMultiWalletActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2B_MultiWallet_IsActive")) ? "0" : Shared.Value("B2B_MultiWallet_IsActive"));
            string currency = "";
            string creditLimitStr = "";
            int statusCode = 0;
            try
            {
                MELTAFEN.Models.SubAgency subAgency = null;
                MELTAFEN.Models.Corporate corporate = null;
                string GLAccountNo = string.Empty;
                // A sub-agency id in session takes priority over a corporate id. With neither, the
                // GL account stays empty and is still sent to the back office.
                if (HttpContextHelper.Current.Session.GetString(En_Session.LoggedIn_SubAgencyTid.ToString()) != null)
                {
                    subAgency = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoggedIn_SubAgencyTid.ToString())));
                    GLAccountNo = subAgency.GLAccountNo;
                }
                else if (HttpContextHelper.Current.Session.GetString(En_Session.LoggedIn_CorporateTid.ToString()) != null)
                {
                    corporate = VALDEDOR.Users.CorporateBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoggedIn_CorporateTid.ToString())));
                    GLAccountNo = corporate.GLAccountNo;
                }
                TalviNex.SabreWebservices.BackOfficeRS respnse = VALDEDOR.BackOffice.BackOfficeBL.GetCreditLimit_EnhanceNew(GLAccountNo);
                if (respnse != null)
                {
                    // With multiple wallets active, the selected search wallet's currency is used.
                    // Otherwise the agent currency from session is used, with the static default
                    // as the last fallback.
                    if (IsMultiWalletActive == 1)
                    {
                        if (SessionHelper.GetObjectFromJson<WalletMaster>(HttpContextHelper.Current.Session, En_Session.SelectedSearchWallet.ToString()) != null)
                        {
                            WalletMaster selectedWallet = SessionHelper.GetObjectFromJson<WalletMaster>(HttpContextHelper.Current.Session, En_Session.SelectedSearchWallet.ToString());
                            if (selectedWallet != null)
                            {
                                currency = selectedWallet.Currency;
                            }
                        }
                        else
                        {
                            currency = HttpContextHelper.Current.Session.GetString(En_Session.AgentCurrency.ToString()) != null ? Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.AgentCurrency.ToString())) : OBVATOStaticData.Currency_Default;
                        }

                    }
                    else
                    {
                        currency = HttpContextHelper.Current.Session.GetString(En_Session.AgentCurrency.ToString()) != null ? Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.AgentCurrency.ToString())) : OBVATOStaticData.Currency_Default;
                    }
                    string Currency_DecimalDigit_Format = Shared.Value("Currency_DecimalDigit_Format").ToString();
                    if (string.IsNullOrEmpty(Currency_DecimalDigit_Format))
                    {
                        Currency_DecimalDigit_Format = "0.00";
                    }
                    // Precision is the number of characters after the first '.': "0.00" gives 2
                    // and "0.000" gives 3. A format with no '.' makes IndexOf return -1, so the
                    // whole string is counted, and "0" gives 1.
                    int CurrencyPrecision = Currency_DecimalDigit_Format.Substring(Currency_DecimalDigit_Format.IndexOf('.') + 1).Count();
                    // A CurrencyCode value in session overrides the configured format and is
                    // measured the same way.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.CurrencyCode.ToString()) != null)
                    {
                        Currency_DecimalDigit_Format = HttpContextHelper.Current.Session.GetString(En_Session.CurrencyCode.ToString()).ToString();
                        CurrencyPrecision = Currency_DecimalDigit_Format.Substring(Currency_DecimalDigit_Format.IndexOf('.') + 1).Count();

                    }

                    string Format = "N" + CurrencyPrecision.ToString();
                    statusCode = 1;
                    // The limit is rounded, then formatted with group separators for the current
                    // culture. For example, 1234.567 with "N2" and currency USD gives "1,234.57
                    // USD".
                    creditLimitStr = Math.Round(respnse.CreditLimit.Value, CurrencyPrecision).ToString(Format) + " " + currency;
                    // The session keeps the unrounded limit for other code to read. The displayed
                    // string is only the formatted copy.
                    HttpContext.Session.SetString(En_Session.CreditAmount.ToString(), respnse.CreditLimit.ToString());
                }
                return Json(new { code = statusCode, str = creditLimitStr });
            }
            catch (Exception ex)
            {
                // Any failure, including a null CreditLimit, returns the exception message in str.
                // The code is whatever was reached before the failure.
                return Json(new { code = statusCode, str = ex.Message.ToString() });
            }
        }

        #endregion
    }
}
