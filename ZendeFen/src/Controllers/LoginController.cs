/*
 * Handles the B2B sign-in form post, which runs in up to two stages tied together through session
 * keys. The first stage (Login or SuperAdmin) checks the captcha. It then accepts the user through
 * a help-desk match, a session OTP for flagged corporate users, an Identity password sign-in or an
 * earlier SSO result, and branches on the user group's GroupType to fill session values, sign in
 * with the Identity cookie and redirect. When a corporate or TMC user still has to pick an
 * account, the view comes back with Stage set to CRPcomp or TMCcomp. The second post is accepted
 * only while IsLoginSuccess is still in session for the same user name, and failures set
 * ViewBag.errormsg and re-render the login view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Users;
using TalviNex;
using ZentaVik;
using Microsoft.AspNetCore.Identity;
using MELTAFEN.Models;
using SignalR.Hubs;
using TalviNex.Model;
using System.Data;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using ZendeFen.Models;
using Microsoft.Extensions.DependencyInjection;
using ObbeMex;
using TalviNex.Comman;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using MELTAFEN.Data;
using STPSessionHelper;
using Microsoft.IdentityModel.Tokens;
using Utility = ZentaVik.Utility;
using Microsoft.IdentityModel.JsonWebTokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using VALDEDOR;
using Newtonsoft.Json.Linq;
using System.Threading.Channels;
using System.Text;
using Microsoft.AspNetCore.Authentication.Cookies;
using ObbeMex.Air;
using System.Xml.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Http.Features;

namespace ZendeFen.Controllers
{
    public partial class LoginController : Controller
    {

    /// <summary>
    /// Returns a redirect when sign-in completes or is refused for inactivity or IP rules. Targets
    /// are home, returnUrl, an area, the password-change page, the authenticator page, the login
    /// page or an external site. Otherwise it returns the login view with the posted model. SSO
    /// steps below can replace returnUrl with a partner login address before it is used.
    /// </summary>
    [HttpPost]
    public ActionResult Index(UserLogin objUserLogin, string returnUrl = "")
    {
      // BackOffice_EnableMultiSSO (0 when unset) turns on three things: the session-based SSO
      // branch, the menu-based partner SSO lookup, and the redirect that stores IsOtherSSO for
      // TAC/CRT/TAM users.
      int EnableSOtoBOBackWithoutredirect = string.IsNullOrEmpty(ObbeMex.Shared.Value("BackOffice_EnableMultiSSO")) ? 0 : Convert.ToInt32(ObbeMex.Shared.Value("BackOffice_EnableMultiSSO"));
      // OTP sign-in is switched on only by the exact string "1". Any other text, including "true",
      // leaves it off.
      string b2botporole = string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_AllowloginbyOTPRole")) ? "" : ObbeMex.Shared.Value("B2B_AllowloginbyOTPRole");
      // Defaults to 10 when unset. The OTP checks compare this number with the elapsed seconds
      // computed below.
      int OTPActivationtimeMinute = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_OTPActivationtimeout")) ? 10 : Convert.ToInt32(ObbeMex.Shared.Value("B2B_OTPActivationtimeout")));
      int SSO_IsSSOEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_IsSSOEnable")) ? "0" : ObbeMex.Shared.Value("B2B_IsSSOEnable"));

      // When OTPRequestTime is absent from session, Convert.ToDateTime receives null and returns
      // DateTime.MinValue, so the elapsed time below becomes very large.
      DateTime OTPRequestDate = Convert.ToDateTime(HttpContextHelper.Current.Session.GetString(En_Session.OTPRequestTime.ToString()));
      TimeSpan otpdifference = DateTime.Now - OTPRequestDate;
      // Seconds since the OTP request, kept as a fraction. The checks below round it with
      // Convert.ToInt32.
      double OTPActivationSeconds = otpdifference.TotalSeconds;

      // The v3 captcha flag defaults to 0. While it is 0, this action makes no captcha check.
      int v3rL = Shared.Value<int>("GoogleCaptcha_recaptchaV3IsActive", "0");
      // B2B_EnableGSA gates the GAD group branch and, for SAC users, the storing of the parent
      // sub-agency id.
      int B2BEnableGSA = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_EnableGSA")) ? "0" : ObbeMex.Shared.Value("B2B_EnableGSA"));
      bool validcaptcha = false;
      bool isB2BRequestedUser = false;
      bool is2FactorAuthenticatorEnable = false;
      string is2FactorAuthenticatorUsers = "";
      bool autoLoginCorporate = false;
      bool isfa = false;

      // The return URL is echoed to the view so a re-rendered form posts it again. The language
      // key P is reset to English on every post.
      ViewBag.ReturnUrl = returnUrl;
      HttpContextHelper.Current.Session.SetString(En_Session.P.ToString(), OBVATOStaticData.ST_Language_English_Id.ToString());
      Guid idd = Guid.Empty;
      List<SelectListItem> AccountTypes = new List<SelectListItem>();
      // The account-type list has the single WorkSpace entry and is placed in ViewBag for the
      // re-rendered form.
      AccountTypes.Add(new SelectListItem() { Value = "WorkSpace", Text = "WorkSpace" });
      ViewBag.AccountType = AccountTypes;

      #region //SSO Flow By Email ID
      // Decides, before any password check, whether this user may sign in with an OTP instead. The
      // account must exist, its email must fit the pattern, and its group must have B2BOTPLogin
      // set.
      if (b2botporole == "1")
      {
        // Leading zeros are stripped from the user name: "00412" becomes "412". This changes
        // objUserLogin itself, so every later lookup and any re-rendered form use the stripped
        // name.
        objUserLogin.UserName = objUserLogin.UserName.TrimStart(new Char[] { '0' });

        CoreIdentityUser user = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;

        // The pattern has no anchors, so IsMatch succeeds when any part of the stored email fits
        // it. An email with no match only sets an error message, and the normal checks below still
        // run.
        String emailPattern = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
        Regex emailPatterns = new Regex(emailPattern);
        bool emailMatch;

        if (user != null)
        {
          // The test is made on the stored email of the account, not on the typed user name.
          emailMatch = emailPatterns.IsMatch(user.Email);

          if (emailMatch == false)
          {
            ViewBag.errormsg = "Invalid Email";
          }
          else
          {
            // The user is looked up again to get its Identity id, a GUID string that maps to the
            // application's vw_Users row.
            var UserIdd = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
            Guid UserId = Guid.Parse(UserIdd);

            // A missing application user leaves autoLoginCorporate false, so the password path
            // applies.
            vw_Users userDetail = UsersBL.FetchUserByGuid(UserId);

            if (userDetail != null)
            {
              UserGroup userGroup = UserGroupBL.FetchUserGroupByUserId(userDetail.UserId);

              // autoLoginCorporate later selects the OTP branch and, on failure, the OTP-specific
              // error messages.
              if (userGroup.B2BOTPLogin == true)
              {
                autoLoginCorporate = true;
              }
            }
          }
        }
      }

      // The captcha counts as passed in three cases: v3 is off, the request is a loopback call
      // addressed to localhost, or TempData holds MarketB2BLoginDetail. Reading TempData here
      // marks that entry for removal at the end of the request.
      if (v3rL == 0 || (Request.Host.ToString().ToLower().Trim(':') == "localhost" && HttpContext.Connection.RemoteIpAddress != null && System.Net.IPAddress.IsLoopback(HttpContext.Connection.RemoteIpAddress)) || TempData["MarketB2BLoginDetail"] != null)
      {
        validcaptcha = true;
      }

      #endregion
      // First stage: authenticate, then route by user group. SuperAdmin is treated the same as
      // Login here.
      if (objUserLogin.Stage == En_UserLoginStage.Login || objUserLogin.Stage == En_UserLoginStage.SuperAdmin)
      {
        bool SSOFlow = false;
        bool SSOOtherFlow = false;
        bool isCorporateDisabled = false;
        bool isSubAgencyDisabled = false;
        bool isHttpMethod = false;
        // The v3 token is verified only when the captcha has not already counted as passed. The
        // business-layer answer must be the string "True".
        if (!validcaptcha && v3rL == 1)
        {
          validcaptcha = AuthenticateCaptchaV3(objUserLogin.GoogleCaptchaToken, objUserLogin.GoogleCaptchaAction) == "True" ? true : false;
        }
        if (validcaptcha)
        {
          // Help-desk credentials are tried first. A non-null result ends the choice of method
          // even when HelpDeskId is 0, so such a post never reaches the OTP, password or SSO
          // checks, and isHttpMethod stays false.
          spCheckHelpDeskLoginDetail_Result helpDeskDetail = VALDEDOR.HelpDeskDetailBL.CheckHelpDeskLoginDetail(objUserLogin.UserName, objUserLogin.Password);

          if (helpDeskDetail != null)
          {
            if (helpDeskDetail.HelpDeskId > 0)
            {
              isHttpMethod = true;
              SessionHelper.SetObjectAsJson(En_Session.HelpDeskDetailsSession.ToString(), helpDeskDetail);
            }
          }
          else if (b2botporole == "1" && autoLoginCorporate)
          {
            //Corporate user login without password. it will redirect workspace Groups page
            if (!string.IsNullOrEmpty(objUserLogin.OTP))
            {
              // The OTP must equal the OTPDigits session value exactly as text. No password is
              // checked on this path.
              if (Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.OTPDigits.ToString())) == objUserLogin.OTP.ToString())
              {
                // The code passes while the configured number is at least the rounded elapsed
                // seconds. With 10, an entry 9.6 s after the request rounds to 10 and passes; one
                // 10.6 s after rounds to 11 and gets the expired message.
                if (OTPActivationtimeMinute >= Convert.ToInt32(OTPActivationSeconds))
                {
                  isHttpMethod = true;

                  String user1 = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;

                  Guid userid1 = Guid.Parse(user1);
                  vw_Users userDetail = UsersBL.FetchUserByGuid(userid1);

                  // After a successful OTP, the user record's OTP and OTPRequestDate are set to
                  // null and saved.
                  MELTAFEN.Models.User OTPData = UsersBL.FetchUsersByUserId(userDetail.UserId);
                  int? defaultotp = null;
                  OTPData.OTP = defaultotp;
                  OTPData.OTPRequestDate = null;
                  UsersBL.UpdateUser(OTPData);
                }
                else
                {
                  ViewBag.errormsg = TalviNex.Resources.GetResourceString("common.expiredotp");
                }
              }
              else
              {
                ViewBag.errormsg = TalviNex.Resources.GetResourceString("common.invalidotp");
              }
            }
          }

          else if (!string.IsNullOrEmpty(objUserLogin.Password))
          {
            // Password sign-in is non-persistent and counts a failure toward lockout. On success
            // Identity already issues its sign-in cookie here, and the group branches below call
            // SignInAsync again.
            Microsoft.AspNetCore.Identity.SignInResult result = signInManager.PasswordSignInAsync(objUserLogin.UserName, objUserLogin.Password, false, true).Result;

            if (result.Succeeded)
            {
              isHttpMethod = true;
            }
            else if (result.RequiresTwoFactor)
            {
              isfa = true;
              isHttpMethod = true;
            }

            // The lookup is null-safe because the name may not exist. The disabled-account checks
            // below run whatever the sign-in result was.
            var user1 = userManager.FindByNameAsync(objUserLogin.UserName).Result?.Id;
            vw_Users userDetail = user1 != null ? UsersBL.FetchUserByGuid(Guid.Parse(user1)) : null;

            if (userDetail != null)
            {
              // A positive CorporateId is checked in preference to SubAgencyId. A disabled
              // corporate or sub-agency turns the login into a failure and selects the matching
              // message in the failure path.
              if (userDetail.CorporateId > 0)
              {
                MELTAFEN.Models.Corporate corporate = CorporateBL.FetchById(userDetail.CorporateId);

                if (corporate != null)
                {
                  // IsDisable is nullable. Only true disables; null counts as enabled.
                  bool? isDisable = corporate.IsDisable;

                  if (isDisable == true)
                  {
                    isHttpMethod = false;
                    isCorporateDisabled = true;
                  }
                }
              }

              else if (userDetail.SubAgencyId > 0)
              {
                MELTAFEN.Models.SubAgency subAgency = SubAgencyBL.FetchById(userDetail.SubAgencyId);

                if (subAgency != null)
                {
                  bool? isSubDisable = subAgency.IsDisable;

                  if (isSubDisable == true)
                  {
                    isHttpMethod = false;
                    isSubAgencyDisabled = true;
                  }
                }
              }
            }
          }
          else if ((SSO_IsSSOEnable == 1 || EnableSOtoBOBackWithoutredirect == 1) && string.Equals(this.HttpContext.Session.GetString("SSOUserName"), objUserLogin.UserName, StringComparison.OrdinalIgnoreCase))
          {
            // A missing flag counts as false, and either flag alone is enough. SSOFlow later also
            // switches off forced password changes.
            SSOFlow = this.HttpContext.Session.GetString("IsSSOSuccess") != null ? Convert.ToBoolean(this.HttpContext.Session.GetString("IsSSOSuccess")) : false;

            if (SSOFlow)
            {
              isHttpMethod = true;
            }

            SSOOtherFlow = this.HttpContext.Session.GetString("IsOtherSSO") != null ? Convert.ToBoolean(this.HttpContext.Session.GetString("IsOtherSSO")) : false;

            if (SSOOtherFlow)
            {
              isHttpMethod = true;
            }
          }

          // Success path: log the activity, reset the per-login session values, then route by
          // group. Failure goes to the else branch near the end.
          if (isHttpMethod)
          {
            // The activity is logged as a success as soon as any method passes, before group
            // routing or the inactivity and IP checks.
            Log.Activity(En_LogActivity_Type.Login.ToString(), En_LogActivity_Status.Success.ToString(), "Authorize Login Successfully", objUserLogin.UserName);

            CoreIdentityUser userLogged = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;

            // IsLoginSuccess marks that the first stage passed. The second stage (CRPcomp/TMCcomp)
            // requires it, and the branches that finish sign-in in this request remove it again.
            HttpContextHelper.Current.Session.SetString("IsLoginSuccess", isHttpMethod.ToString());
            HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), objUserLogin.UserName);
            HttpContextHelper.Current.Session.SetString(En_Session.LastAccessedTime.ToString(), DateTime.Now.ToString());
            // Values left from an earlier login in the same session are dropped, so the currency
            // and the requested sub-agency start fresh.
            this.HttpContext.Session.Remove(En_Session.Currentcurrency.ToString());
            this.HttpContext.Session.Remove(En_Session.CurrencySymbol.ToString());
            this.HttpContext.Session.Remove(En_Session.CurrentSubAgencyRequested.ToString());
            this.HttpContext.Session.Remove(En_Session.HelpDeskDetailsSession.ToString());

            // The help-desk record is put back after the removal just above, so it remains only
            // for a help-desk login.
            if (helpDeskDetail != null)
            {
              if (helpDeskDetail.HelpDeskId > 0)
              {
                SessionHelper.SetObjectAsJson(En_Session.HelpDeskDetailsSession.ToString(), helpDeskDetail);
              }
            }
            // Currency_Default becomes the session currency for the new login, replacing the value
            // removed above.
            HttpContextHelper.Current.Session.SetString(En_Session.Currentcurrency.ToString(), Shared.Value("Currency_Default").ToString());
            //To Redirect
            HttpContextHelper.Current.Session.SetString(En_Session.Issignalr.ToString(), "B2B");

            // Is2FactorAuthenticator and Is2FactorAuthenticator_User come from AppSettings. The
            // first is parsed by Convert.ToBoolean, which accepts "true" or "False" in any case.
            // The second is upper-cased, so "b2b,b2c" later passes the "B2B" test.
            if (ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator").Value))
            {
              is2FactorAuthenticatorEnable = Convert.ToBoolean(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator").Value);
            }

            if (ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User") != null && !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User").Value))
            {
              is2FactorAuthenticatorUsers = ConfigurationAccessor.Configurations.GetSection("AppSettings:Is2FactorAuthenticator_User").Value.ToUpper();
            }

            // A user with Identity two-factor enabled who passed without RequiresTwoFactor is
            // marked in session. The BackOffice and Developer branches then skip the site-level
            // authenticator step.
            if (userLogged.TwoFactorEnabled == true && isfa == false)
            {
              this.HttpContext.Session.SetString(En_Session.is2FactorAuthenticatorEnable.ToString(), "true");
            }

            // The password alone does not finish a sign-in that asks for the second factor: with the site's two-factor on, its pages hold the session at the authenticator until the code is verified.
            if (isfa)
            {
              SessionHelper.SetObjectAsJson(En_Session.En_Session_VeifyAuth.ToString(), new VerificationViewModel());
            }

            // idd keeps the Identity GUID for the deactivation call below, and userResult is the
            // application's view of the same user.
            String userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
            Guid userId = Guid.Parse(userid);
            idd = userId;
            vw_Users userResult = UsersBL.FetchUserByGuid(userId);

            //Auto Logout and Deactivate if no login within the configured days
            string InactiveDays = Shared.Value("PADSS_UserInactivityDays");

            // The inactivity check runs only when PADSS_UserInactivityDays parses as an integer.
            // Unset or non-numeric text skips it.
            if (!string.IsNullOrEmpty(InactiveDays) && int.TryParse(InactiveDays, out int inactivityDays))
            {
              using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
              {
                // The query orders Login_Activity by LoginOn, newest first, and skips the first
                // entry. FirstOrDefault yields DateTime's default when fewer than two rows exist,
                // and that default is earlier than any cutoff.
                DateTime lastLoginDate = db.Login_Activity
                             .OrderByDescending(e => e.LoginOn)
                             .Select(e => e.LoginOn)
                             .Skip(1)
                             .FirstOrDefault();

                // With 30 days configured, a date more than 30 days before now deactivates the
                // account, and one 29 days old does not.
                DateTime cmpdate = DateTime.Now.AddDays(-inactivityDays);

                if (lastLoginDate < cmpdate)
                {
                  Boolean activate = false;
                  var userguid = idd;
                  // Deactivation goes through a new CorporateAdminController instance with
                  // activate false, keyed by the Identity GUID. The user is then sent back to the
                  // login page with the message in TempData.
                  new Areas.Admin.Controllers.CorporateAdminController().ChangeActivation(Guid.Parse(userguid.ToString()), activate);


                  // The resource key is one string split over several literals. The concatenation
                  // is the key passed to the lookup.
                  TempData["login_errormsg"] = TalviNex.Resources.GetResourceString("flight.error.Your account has be" +
                                     "en deactivated due to inactiv" +
                                     "ity please contact to your ad" +
                                     "min.");

                  return Redirect("~/Login");
                }
              }

            }

            // CurrentUser is stored for each login that reaches routing. The SAC, GAD, SAA and
            // Staff branches store it again after re-reading the user.
            SessionHelper.SetObjectAsJson("CurrentUser", userResult);
            // The user's group decides all routing below. Its GroupType is upper-cased and
            // compared with the enum names.
            UserGroup userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
            // With SSO on, the return URL may be replaced by a partner login address that carries
            // an XmlGuid.
            if (SSO_IsSSOEnable == 1)
            {
              //Redirect B2B to BackOffice
              if (objUserLogin.SSORedirectType == "BackOffice")
              {
                var SSOAccessKey = string.IsNullOrEmpty(Shared.Value("BackOffice_SSOAccessKey")) ? "" : Shared.Value("BackOffice_SSOAccessKey");
                var SSORedirectUrl = string.IsNullOrEmpty(Shared.Value("BackOffice_SSORedirectUrl")) ? "" : Shared.Value("BackOffice_SSORedirectUrl");
                // The partner is asked whether this email is known. The request string is
                // EmailID=<typed user name>&IsVerified=true.
                var ChkUserInp = "EmailID=" + objUserLogin.UserName + "&IsVerified=true";

                string _WS_Response = VALDEDOR.BackOffice.BackOfficeBL.CheckUser(ChkUserInp, SSOAccessKey, SSORedirectUrl);
                string response = _WS_Response;
                if (!string.IsNullOrEmpty(response))
                {
                  XDocument XDoc = XDocument.Parse(response);
                  XNamespace df = "http://tempuri.org/";
                  // The XML reply needs an EmailGuidResponse root in the expected namespace, with
                  // IsValid equal to "true" and an XmlGuid element. Only then does returnUrl
                  // become SSORedirectUrl + /Login.aspx?XmlGuid= + the guid; otherwise it is left
                  // unchanged.
                  if (XDoc != null && XDoc.Element(df + "EmailGuidResponse") != null)
                  {
                    if (XDoc.Element(df + "EmailGuidResponse").Element(df + "IsValid") != null && XDoc.Element(df + "EmailGuidResponse").Element(df + "IsValid").Value == "true" &&
                            XDoc.Element(df + "EmailGuidResponse").Element(df + "XmlGuid") != null)

                      returnUrl = SSORedirectUrl + "/Login.aspx?XmlGuid=" + XDoc.Element(df + "EmailGuidResponse").Element(df + "XmlGuid").Value;
                  }
                }
              }

              else if (EnableSOtoBOBackWithoutredirect == 1 && objUserLogin.SSORedirectType != "BackOffice" && objUserLogin.SSORedirectType != "WorkSpace")
              {
                // For any other redirect type except WorkSpace, SSORedirectType is read as a CMS
                // menu id whose URL and SSOAccessKey name the partner. Convert.ToInt32 turns null
                // into 0 and throws FormatException on non-numeric text.
                MELTAFEN.Models.Cms_Menu result = VALDEDOR.CMS.Cms_MenuBAL.FetchById(Convert.ToInt32(objUserLogin.SSORedirectType));
                if (result != null)
                {
                  if (!string.IsNullOrEmpty(result.URL) && !string.IsNullOrEmpty(result.SSOAccessKey))
                  {
                    // This path sends the stored email from userResult instead of the typed user
                    // name.
                    var ChkUserInp = "EmailID=" + userResult.Email + "&IsVerified=true";
                    string _WS_Response = VALDEDOR.BackOffice.BackOfficeBL.CheckUser(ChkUserInp, result.SSOAccessKey, result.URL);
                    string response = _WS_Response;
                    if (!string.IsNullOrEmpty(response))
                    {
                      XDocument XDoc = XDocument.Parse(response);
                      XNamespace df = "http://tempuri.org/";
                      if (XDoc != null && XDoc.Element(df + "EmailGuidResponse") != null)
                      {
                        if (XDoc.Element(df + "EmailGuidResponse").Element(df + "IsValid") != null && XDoc.Element(df + "EmailGuidResponse").Element(df + "IsValid").Value == "true" && XDoc.Element(df + "EmailGuidResponse").Element(df + "XmlGuid") != null)
                        {
                          returnUrl = result.URL + "/Login.aspx?XmlGuid=" + XDoc.Element(df + "EmailGuidResponse").Element(df + "XmlGuid").Value;
                        }
                      }
                    }
                  }
                }
              }
            }

            //Corporate Login
            if ((userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.TAC.ToString() || userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.CRT.ToString() || userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.TAM.ToString()) && VALDEDOR.CommonBL.Is_TC_Active())
            {
              // TAC, CRT and TAM users reach this branch only while Is_TC_Active is true.
              // Otherwise their group matches none of the later cases, and they get the
              // invalid-login message.
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
              // Login_ActivityBL.Insert records the login under the Identity id here, before any
              // of this branch's redirects.
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);

              // With multi-SSO on and no redirect type, the session keys read by the SSO branch
              // above are set, and the browser is sent to Index.
              if (EnableSOtoBOBackWithoutredirect == 1 && string.IsNullOrEmpty(objUserLogin.SSORedirectType))
              {
                this.HttpContext.Session.SetString("IsOtherSSO", "true");
                this.HttpContext.Session.SetString("SSOUserName", objUserLogin.UserName);
                return RedirectToAction("Index");
              }

              // If CorporateId is null, it passes the != 0 test, so the inner null test is what
              // limits this path to users with a corporate.
              if (userResult.CorporateId != 0)
              {
                if (userResult.CorporateId != null)
                {
                  // SignInAsync issues the non-persistent Identity cookie. The session values
                  // written below describe the account the user acts for.
                  signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
                  SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
                  HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
                  HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
                  HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

                  string Employeeid = "";

                  // ExtNo becomes the Actoffcbkng session value, and the value is empty when the
                  // user has no ExtNo.
                  if (userResult.ExtNo != null)
                  {
                    Employeeid = userResult.ExtNo;
                  }

                  HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
                  HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), userResult.CorporateId.ToString());
                  HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.TMCCompany.ToString());

                  if (userResult.CorporateId != null && userResult.CorporateId != 0)
                  {
                    #region Saving Selected Branch Pcc#
                    // The branch's Pcc is written to session only when it is present. Otherwise
                    // Pccnbr is not written.
                    MELTAFEN.Models.BranchMaster Branch = CorporateBL.FetchCorporateBranchById(userResult.CorporateId).Branch;
                    if (Branch != null)
                    {
                      if (!string.IsNullOrEmpty(Branch.Pcc))
                      {
                        HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                      }
                    }
                    #endregion
                  }

                  // Failures from SessionCloseWS.CloseSession are ignored so that they cannot stop
                  // the sign-in.
                  try
                  {
                    SessionCloseWS.CloseSession(false);
                  }
                  catch (Exception)
                  {
                  }
                  VALDEDOR.CommonBL.UpdateActiveSession("", true);
                  SessionHelper.SetObjectAsJson(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide());
                  // IsLoginSuccess is removed once sign-in completes, so no second-stage post is
                  // accepted after this login.
                  this.HttpContext.Session.Remove("IsLoginSuccess");

                  //Enforce change password
                  bool ibfupdatedpwd = false;
                  // Password age: with PADSS_EnforcePwdChangewitinDays set to 90, a password set
                  // 90 days and 3 hours ago gives Days 90 and forces a change. One set 89 days and
                  // 23 hours ago gives 89 and does not. A value of 0, or no value, disables the
                  // rule.
                  if (userResult.UpdatePWDdate != null)
                  {
                    TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                    int Days = timedifference.Days;
                    int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                    if (ipadssdays > 0 && Days >= ipadssdays)
                    {
                      ibfupdatedpwd = true;
                    }
                  }

                  // An SSO login never forces the password change, whether for age or for an
                  // imported user.
                  if (SSOFlow)
                  {
                    userResult.IsImport = false;
                    ibfupdatedpwd = false;
                  }

                  // PADSS_EnforcePwdChangeonfirstlogin set to 1 forces users with IsImport true to
                  // change their password.
                  int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));
                  MELTAFEN.Models.User oUser = VALDEDOR.Users.UsersBL.FetchUsersByUserId(userResult.UserId);

                  // In this branch a true IsB2BRequestedUser also forces the change-password page.
                  if (oUser.IsB2BRequestedUser != null)
                  {
                    isB2BRequestedUser = Convert.ToBoolean(oUser.IsB2BRequestedUser);
                  }

                  //IPAddressRule BlockedIPAddress
                  if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
                  {
                    // A blocked client IP undoes the session built above. The listed keys are
                    // removed, trip-basket and other sessions are cleared, the whole session is
                    // cleared, and the browser is sent to an external site.
                    this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                    this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                    this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                    this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                    this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                    this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                    this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                    this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                    this.HttpContext.Session.Remove(En_Session.P.ToString());

                    VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                    VALDEDOR.CommonBL.Clear_All_Sessions(false);
                    this.HttpContext.Session.Clear();

                    return Redirect("http://www.google.co.in/");
                  }

                  // sCheckChangePassword is set to "true" before the redirect. The B2B-request
                  // flag is cleared at once, so that flag alone does not force the change again at
                  // the next login.
                  if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                    VALDEDOR.Users.UsersBL.UpdateIsB2BRequesteduser(userResult.UserId, false);
                    return RedirectToAction("ProfileChangePassword", "Home");
                  }
                  else
                  {
                    // IsSSOSuccess records whether this login came through SSO. The second stage
                    // reads it back when SSO is enabled.
                    HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());

                    if (string.IsNullOrEmpty(returnUrl))
                    {
                      return RedirectToAction("Index", "Home");
                    }
                    else
                    {
                      return Redirect(returnUrl);
                    }
                  }
                }
              }

              else if (userResult.SubAgencyId != 0 && userGrp.LimitedRights == true)
              {
                // Sub-agency users of these group types sign in directly only when their group has
                // LimitedRights. Others fall to the account-choice path below.
                signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
                SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
                HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

                string Employeeid = "";

                if (userResult.ExtNo != null)
                {
                  Employeeid = userResult.ExtNo;
                }


                HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
                HttpContextHelper.Current.Session.SetString(En_Session.UserSubAgencyIdSession.ToString(), userResult.SubAgencyId.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.TMCCompany.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

                if (userResult.SubAgencyId != null && userResult.SubAgencyId != 0)
                {
                  #region Saving Selected Branch Pcc#
                  MELTAFEN.Models.BranchMaster Branch = SubAgencyBL.FetchById(userResult.SubAgencyId).Branch;
                  if (Branch != null)
                  {
                    if (!string.IsNullOrEmpty(Branch.Pcc))
                    {
                      HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                    }
                  }
                  #endregion
                }
                try
                {
                  SessionCloseWS.CloseSession(false);
                }
                catch (Exception)
                {
                }
                VALDEDOR.CommonBL.UpdateActiveSession("", true);

                // On this path RemoveSignalr is stored as a plain string, not as JSON.
                HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
                this.HttpContext.Session.Remove("IsLoginSuccess");

                //Enforce change password
                bool ibfupdatedpwd = false;
                if (userResult.UpdatePWDdate != null)
                {
                  TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                  int Days = timedifference.Days;
                  int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                  if (ipadssdays > 0 && Days >= ipadssdays)
                  {
                    ibfupdatedpwd = true;
                  }
                }

                if (SSOFlow)
                {
                  userResult.IsImport = false;
                  ibfupdatedpwd = false;
                }

                int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

                // This branch's forced-change test has no B2B-request condition.
                if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true)
                {
                  HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                  return RedirectToAction("ProfileChangePassword", "Home");
                }
                else
                {
                  HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());
                  if (string.IsNullOrEmpty(returnUrl))
                  {
                    return RedirectToAction("Index", "Home");
                  }
                  else
                  {
                    return Redirect(returnUrl);
                  }
                }
              }

              else
              {
                // Users with neither a corporate nor a limited sub-agency must pick an account. A
                // return URL is followed without calling SignInAsync. Otherwise the user is signed
                // in, Stage becomes TMCcomp, and the enabled corporates and sub-agencies go to
                // ViewBag for the re-rendered view. IsLoginSuccess stays set for the second post.
                if (!string.IsNullOrEmpty(returnUrl))
                {
                  return Redirect(returnUrl);
                }
                else
                {
                  signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
                  objUserLogin.Stage = En_UserLoginStage.TMCcomp;

                  ViewBag.Corporate = CorporateBL.FetchCorporateList().Where(c => c.IsDisable != true).ToList();

                  ViewBag.SubAgency = SubAgencyBL.FetchSubAgencyList().Where(c => c.IsDisable != true).ToList();
                  HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.TMCCompany.ToString());

                  // CorpGDS is 0 when ReportingTo is set and non-zero, else 1 when Branchid is
                  // positive, else 2. For example, ReportingTo null with Branchid 5 gives 1.
                  int CorpGDS = 2;
                  if (userResult.ReportingTo != null && userResult.ReportingTo != 0)
                  {
                    CorpGDS = 0;
                  }
                  else
                  {
                    if (userResult.Branchid != null && userResult.Branchid > 0)
                    {
                      CorpGDS = 1;
                    }
                  }

                  HttpContextHelper.Current.Session.SetString(En_Session.CorpGDS.ToString(), CorpGDS.ToString());
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.CRC.ToString() && VALDEDOR.CommonBL.Is_Corporate_Active())
            {
              //In case of Corporate Login - CorporateID will get updated in the session for online transactions

              objUserLogin.Stage = En_UserLoginStage.CRPcomp;
              // Corporate administrators are handled only while Is_Corporate_Active is true. Stage
              // is already CRPcomp, so unless exactly one corporate is found, the view returns in
              // account-selection mode. The corporates are fetched by application user id, and
              // their count goes to CountCorporates.
              int corporateUserId = VALDEDOR.Users.UsersBL.FetchUserByUserName(objUserLogin.UserName).UserId;
              List<vw_Corporate> corporate = VALDEDOR.Users.CorporateBL.FetchCorporateListByUserId(corporateUserId);

              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), corporateUserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.Admin.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.CountCorporates.ToString(), corporate.Count.ToString());

              userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              userGrp = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(userResult.UserId);

              // With no linked corporates, the list falls back to the user's own CorporateId.
              if (corporate != null && corporate.Count == 0)
              {
                corporate = VALDEDOR.Users.CorporateBL.FetchCorporateListByCorporateId(userResult.CorporateId);
              }

              if (corporate != null && corporate.Count > 0)
              {
                // ViewBag.Corporate gets the corporates whose IsDisable is not true.
                ViewBag.Corporate = corporate.Where(c => c.IsDisable != true);
              }

              // With exactly one corporate, the user is signed in for it at once. Any other count
              // leaves IsLoginSuccess set and returns the selection view.
              if (corporate.Count == 1)
              {
                SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
                HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
                HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

                string Employeeid = "";

                if (userResult.ExtNo != null)
                {
                  Employeeid = userResult.ExtNo;
                }

                HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
                HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());

                signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
                VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);
                HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), corporate[0].CorporateId.ToString());
                SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

                if (userResult.CorporateId != null && userResult.CorporateId != 0)
                {
                  // setMyCurrency receives 1 with a corporate id or 2 with a sub-agency id, taken
                  // from the user's own record.
                  setMyCurrency(1, userResult.CorporateId);
                }
                else if (userResult.SubAgencyId != null && userResult.SubAgencyId != 0)
                {
                  setMyCurrency(2, userResult.SubAgencyId);
                }


                // The Pcc comes from the branch of the single corporate in the list, the same
                // corporate stored in session above.
                if (corporate[0].CorporateId != null && corporate[0].CorporateId != 0)
                {
                  #region Saving Selected Branch Pcc#

                  MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(corporate[0].CorporateId).Branch;
                  if (Branch != null && Branch.Pcc != "" && !string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }

                  #endregion
                }

                try
                {
                  SessionCloseWS.CloseSession(false);
                }
                catch (Exception)
                {
                }

                HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
                this.HttpContext.Session.Remove("IsLoginSuccess");

                //Enforce change password
                bool ibfupdatedpwd = false;
                if (userResult.UpdatePWDdate != null)
                {
                  TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                  int Days = timedifference.Days;
                  int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                  if (ipadssdays > 0 && Days >= ipadssdays)
                  {
                    ibfupdatedpwd = true;
                  }
                }

                MELTAFEN.Models.User oUser = VALDEDOR.Users.UsersBL.FetchUsersByUserId(userResult.UserId);
                if (oUser.IsB2BRequestedUser != null)
                {
                  isB2BRequestedUser = Convert.ToBoolean(oUser.IsB2BRequestedUser);
                }

                if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
                {
                  this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                  this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                  this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                  this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                  this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                  this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                  this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                  this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                  this.HttpContext.Session.Remove(En_Session.P.ToString());

                  VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                  VALDEDOR.CommonBL.Clear_All_Sessions(false);
                  this.HttpContext.Session.Clear();

                  return Redirect("http://www.google.co.in/");
                }
                VALDEDOR.CommonBL.UpdateActiveSession("", true);


                int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

                // Here the B2B-request flag also forces the password change, and it is then
                // cleared.
                if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
                {
                  HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                  VALDEDOR.Users.UsersBL.UpdateIsB2BRequesteduser(userResult.UserId, false);
                  return RedirectToAction("ProfileChangePassword", "Home");
                }
                else
                {
                  if (string.IsNullOrEmpty(returnUrl))
                  {
                    return RedirectToAction("Index", "Home");
                  }
                  else
                  {
                    return Redirect(returnUrl);
                  }
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.SAC.ToString() && VALDEDOR.CommonBL.Is_SubAgency_Active())
            {
              // SAC users are handled only while Is_SubAgency_Active is true. The user and group
              // are read again, and the user is signed in before the session is filled.
              userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              SessionHelper.SetObjectAsJson("CurrentUser", userResult);
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);

              // The small logo path is the logo file name appended to
              // /Uploads/SubAgencyLogo/Small/. A null name leaves just the folder path.
              var logopath = UsersBL.FetchLogoPath(userResult.SubAgencyId);
              var SubAgencysmalllogopath = "/Uploads/SubAgencyLogo/Small/" + logopath;

              HttpContextHelper.Current.Session.SetString(En_Session.SubAgencySmalllogoPath.ToString(), SubAgencysmalllogopath.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }

              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              HttpContextHelper.Current.Session.SetString(En_Session.UserSubAgencyIdSession.ToString(), userResult.SubAgencyId.ToString());
              // This group gets the Temployee role type in UsrGrpType.
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.Temployee.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);

              // With GSA on, a positive ParentSubAgencyId is stored as
              // UserParentSubAgencyIdSession. A null or 0 parent leaves it unset.
              if (B2BEnableGSA == 1)
              {
                MELTAFEN.Models.SubAgency subAgency = SubAgencyBL.FetchById(userResult.SubAgencyId);
                if (subAgency.ParentSubAgencyId != null && Convert.ToInt32(subAgency.ParentSubAgencyId) > 0)
                {
                  HttpContextHelper.Current.Session.SetString(En_Session.UserParentSubAgencyIdSession.ToString(), Convert.ToString(Convert.ToInt32(subAgency.ParentSubAgencyId)));
                }
              }

              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              if (userResult.CorporateId != 0)
              {
                setMyCurrency(1, userResult.CorporateId);
              }
              else if (userResult.SubAgencyId != 0)
              {
                setMyCurrency(2, userResult.SubAgencyId);
              }

              if (userResult.SubAgencyId != null && userResult.SubAgencyId != 0)
              {
                #region Saving Selected Branch Pcc#
                MELTAFEN.Models.BranchMaster Branch = SubAgencyBL.FetchById(userResult.SubAgencyId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }

                }
                #endregion
              }
              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());

              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
              {
                this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                this.HttpContext.Session.Remove(En_Session.P.ToString());

                VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                VALDEDOR.CommonBL.Clear_All_Sessions(false);
                this.HttpContext.Session.Clear();

                return Redirect("http://www.google.co.in/");
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

              // SAC logins have no B2B-request condition, and SSO does not waive the change here.
              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                return RedirectToAction("ProfileChangePassword", "Home");
              }
              else
              {
                if (string.IsNullOrEmpty(returnUrl))
                {
                  return RedirectToAction("Index", "Home");
                }
                else
                {
                  return Redirect(returnUrl);
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.GAD.ToString() && B2BEnableGSA == 1)
            {
              // GAD users are handled only while GSA is enabled. The steps follow the SAC branch,
              // except that no parent id is stored, UsrGrpType is TSubAgency, and a B2B-request
              // flag forces the password change.
              userid = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              SessionHelper.SetObjectAsJson("CurrentUser", userResult);
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);

              var logopath = UsersBL.FetchLogoPath(userResult.SubAgencyId);
              var SubAgencysmalllogopath = "/Uploads/SubAgencyLogo/Small/" + logopath;

              HttpContextHelper.Current.Session.SetString(En_Session.SubAgencySmalllogoPath.ToString(), SubAgencysmalllogopath.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }

              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              HttpContextHelper.Current.Session.SetString(En_Session.UserSubAgencyIdSession.ToString(), userResult.SubAgencyId.ToString());
              // The TSubAgency role type is shared with the SAA branch.
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.TSubAgency.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              if (userResult.CorporateId != 0)
              {
                setMyCurrency(1, userResult.CorporateId);
              }
              else if (userResult.SubAgencyId != 0)
              {
                setMyCurrency(2, userResult.SubAgencyId);
              }

              if (userResult.SubAgencyId != null && userResult.SubAgencyId != 0)
              {
                #region Saving Selected Branch Pcc#
                MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.SubAgencyBL.FetchById(userResult.SubAgencyId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }

                }
                #endregion
              }
              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));
              MELTAFEN.Models.User oUser = VALDEDOR.Users.UsersBL.FetchUsersByUserId(userResult.UserId);

              if (oUser.IsB2BRequestedUser != null)
              {
                isB2BRequestedUser = Convert.ToBoolean(oUser.IsB2BRequestedUser);
              }

              if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
              {
                this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                this.HttpContext.Session.Remove(En_Session.P.ToString());

                VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                VALDEDOR.CommonBL.Clear_All_Sessions(false);
                this.HttpContext.Session.Clear();

                return Redirect("http://www.google.co.in/");
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                VALDEDOR.Users.UsersBL.UpdateIsB2BRequesteduser(userResult.UserId, false);
                return RedirectToAction("ProfileChangePassword", "Home");
              }
              else
              {
                if (string.IsNullOrEmpty(returnUrl))
                {
                  return RedirectToAction("Index", "Home");
                }
                else
                {
                  return Redirect(returnUrl);
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.SAA.ToString() && VALDEDOR.CommonBL.Is_SubAgency_Active())
            {
              // SAA users are handled only while Is_SubAgency_Active is true. Compared with GAD,
              // this branch records IsSSOSuccess and honours the SSORedirectType "Admin".
              userid = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              SessionHelper.SetObjectAsJson("CurrentUser", userResult);
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);

              var logopath = UsersBL.FetchLogoPath(userResult.SubAgencyId);
              var SubAgencysmalllogopath = "/Uploads/SubAgencyLogo/Small/" + logopath;

              HttpContextHelper.Current.Session.SetString(En_Session.SubAgencySmalllogoPath.ToString(), SubAgencysmalllogopath.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }


              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              HttpContextHelper.Current.Session.SetString(En_Session.UserSubAgencyIdSession.ToString(), userResult.SubAgencyId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.TSubAgency.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              if (userResult.CorporateId != 0)
              {
                setMyCurrency(1, userResult.CorporateId);
              }
              else if (userResult.SubAgencyId != 0)
              {
                setMyCurrency(2, userResult.SubAgencyId);
              }

              if (userResult.SubAgencyId != null && userResult.SubAgencyId != 0)
              {
                #region Saving Selected Branch Pcc#
                MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.SubAgencyBL.FetchById(userResult.SubAgencyId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }

                }
                #endregion
              }
              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));
              MELTAFEN.Models.User oUser = VALDEDOR.Users.UsersBL.FetchUsersByUserId(userResult.UserId);

              if (oUser.IsB2BRequestedUser != null)
              {
                isB2BRequestedUser = Convert.ToBoolean(oUser.IsB2BRequestedUser);
              }


              if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
              {
                this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                this.HttpContext.Session.Remove(En_Session.P.ToString());

                VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                VALDEDOR.CommonBL.Clear_All_Sessions(false);
                this.HttpContext.Session.Clear();

                return Redirect("http://www.google.co.in/");
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                VALDEDOR.Users.UsersBL.UpdateIsB2BRequesteduser(userResult.UserId, false);
                return RedirectToAction("ProfileChangePassword", "Home");
              }
              else
              {
                HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());
                if (string.IsNullOrEmpty(returnUrl))
                {
                  // With no return URL, SSORedirectType "Admin" removes the corporate and
                  // sub-agency ids from session and opens the Admin area home.
                  if (objUserLogin.SSORedirectType == "Admin")
                  {
                    this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                    return RedirectToAction("Index", "Home", new { area = "Admin" });
                  }
                  else
                  {
                    return RedirectToAction("Index", "Home");
                  }
                }
                else
                {
                  return Redirect(returnUrl);
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.SA.ToString() || userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.DA.ToString())
            {
              // SA and DA groups sign in with the SuperAdmin role type. userLogged is reloaded,
              // and the session corporate id is taken from the user record.
              userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              userLogged = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), userResult.CorporateId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }

              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              // AdminUserIdSession is written in the SA/DA, BackOffice and Developer branches,
              // each time with the user's own id.
              HttpContextHelper.Current.Session.SetString(En_Session.AdminUserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.SuperAdmin.ToString());
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);

              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              if (userResult.CorporateId != 0)
              {
                setMyCurrency(1, userResult.CorporateId);
              }
              else if (userResult.SubAgencyId != 0)
              {
                setMyCurrency(2, userResult.SubAgencyId);
              }

              if (userResult.CorporateId != null && userResult.CorporateId != 0)
              {
                #region Saving Selected Branch Pcc#
                MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(userResult.CorporateId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }

                }
                #endregion
              }
              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              // Approval-process session data is refreshed after the web-service session is
              // closed.
              VALDEDOR.CommonBL.UpdateSessionCRTIsApprovalProcess();

              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              //IPAddressRule BlockedIPAddress
              if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
              {
                this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                this.HttpContext.Session.Remove(En_Session.P.ToString());

                VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                VALDEDOR.CommonBL.Clear_All_Sessions(false);
                this.HttpContext.Session.Clear();

                return Redirect("http://www.google.co.in/");
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                return RedirectToAction("ProfileChangePassword", "Home");
              }
              else
              {
                if (string.IsNullOrEmpty(returnUrl))
                {
                  return RedirectToAction("Index", "Home");
                }
                else
                {
                  return Redirect(returnUrl);
                }
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.BackOffice.ToString().ToUpper())
            {
              // BackOffice users skip the IP rule and take UsrGrpType from their first Identity
              // role. GroupType is compared upper-cased on both sides.
              userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              userLogged = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;
              // GetRolesAsync returns the role names, and FirstOrDefault takes the first one, or
              // null when the user has none.
              var role = userManager.GetRolesAsync(userLogged)?.Result?.FirstOrDefault();
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), userResult.CorporateId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }

              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              HttpContextHelper.Current.Session.SetString(En_Session.AdminUserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), role);
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);

              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              if (SSOFlow)
              {
                userResult.IsImport = false;
                ibfupdatedpwd = false;
              }

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

              // The password-change redirect comes before the two-factor step, so a forced change
              // is shown first.
              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                return RedirectToAction("ProfileChangePassword", "Home");
              }

              // The site-level authenticator is skipped when the Identity two-factor flag is set
              // in session. Otherwise it runs only when it is enabled in AppSettings, B2B is
              // listed, a VerificationViewModel is in session, and the group has not disabled
              // two-factor.
              bool is2faEnable = false;
              if (HttpContextHelper.Current.Session.GetString(En_Session.is2FactorAuthenticatorEnable.ToString()) != null)
              {
                is2faEnable = Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.is2FactorAuthenticatorEnable.ToString()));
              }
              if (!is2faEnable)
              {
                if (is2FactorAuthenticatorEnable && is2FactorAuthenticatorUsers.Contains("B2B"))
                {
                  if (SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString()) != null && !userGrp.TwoFactorDisable)
                  {
                    // GenerateVerification is called with "B2BSuperAdmin", and the session model
                    // is read again afterwards. An unverified model sends the user to the
                    // Authenticator page of the Authentication area.
                    GenerateVerification("B2BSuperAdmin");

                    VerificationViewModel v = SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString());

                    if (!v.IsVerify2FA)
                    {
                      return RedirectToAction("Authenticator", "Verification", new { area = "Authentication" });
                    }
                  }
                }
              }
              HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());

              // Groups with DSRReports go to the Admin home for SSORedirectType "Admin" and to the
              // Booking area otherwise. This happens before returnUrl is considered.
              if (userGrp != null && userGrp.DSRReports)
              {
                if (objUserLogin.SSORedirectType == "Admin")
                {
                  this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                  return RedirectToAction("Index", "Home", new { area = "Admin" });
                }
                return RedirectToAction("", "", new { area = "Booking" });
              }

              if (string.IsNullOrEmpty(returnUrl))
              {
                //backoffice to DSR portal link gets redirected to Admin dashboard

                if (objUserLogin.SSORedirectType == "Admin")
                {
                  this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                  return RedirectToAction("Index", "Home", new { area = "Admin" });
                }
                else
                {
                  return RedirectToAction("Index", "Home", "Reports");
                }
              }
              else
              {
                return Redirect(returnUrl);
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.Developer.ToString().ToUpper())
            {
              // Developer users follow the BackOffice steps, without the department, employee-id
              // or DSR handling, and pass "B2BDevAdmin" to GenerateVerification.
              userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              userLogged = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;
              var role = userManager.GetRolesAsync(userLogged)?.Result?.FirstOrDefault();
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), userResult.CorporateId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.AdminUserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrGrpType.ToString(), role);
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);

              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              if (SSOFlow)
              {
                userResult.IsImport = false;
                ibfupdatedpwd = false;
              }

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                return RedirectToAction("ProfileChangePassword", "Home");
              }

              bool is2faEnable = false;
              if (HttpContextHelper.Current.Session.GetString(En_Session.is2FactorAuthenticatorEnable.ToString()) != null)
              {
                is2faEnable = Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.is2FactorAuthenticatorEnable.ToString()));
              }
              if (!is2faEnable)
              {
                if (is2FactorAuthenticatorEnable && is2FactorAuthenticatorUsers.Contains("B2B"))
                {
                  if (SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString()) != null && !userGrp.TwoFactorDisable)
                  {
                    GenerateVerification("B2BDevAdmin");

                    VerificationViewModel v = SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString());

                    if (!v.IsVerify2FA)
                    {
                      return RedirectToAction("Authenticator", "Verification", new { area = "Authentication" });
                    }
                  }
                }
              }
              HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());

              if (string.IsNullOrEmpty(returnUrl))
              {
                if (objUserLogin.SSORedirectType == "Admin")
                {
                  this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                  this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                  return RedirectToAction("Index", "Home", new { area = "Admin" });
                }
                else
                {
                  return RedirectToAction("Index", "Home", "Reports");
                }
              }
              else
              {
                return Redirect(returnUrl);
              }
            }
            else if (userGrp.GroupType.ToUpper().ToString() == En_UserGroupType.Staff.ToString().ToUpper())
            {
              // Staff users get no UsrGrpType in this branch. The user, group and CurrentUser are
              // refreshed before sign-in.
              userid = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
              userId = Guid.Parse(userid);
              userResult = UsersBL.FetchUserByGuid(userId);
              SessionHelper.SetObjectAsJson("CurrentUser", userResult);
              userGrp = UserGroupBL.FetchUserGroupByUserId(userResult.UserId);
              signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();
              VALDEDOR.Login_ActivityBL.Insert(userLogged.Id);
              SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);
              HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UserNameSession.ToString(), userResult.UserName.ToString());
              HttpContextHelper.Current.Session.SetString(En_Session.UsrDept.ToString(), userResult.Department.ToString());

              string Employeeid = "";

              if (userResult.ExtNo != null)
              {
                Employeeid = userResult.ExtNo;
              }

              HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
              SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
              this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
              this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());

              try
              {
                SessionCloseWS.CloseSession(false);
              }
              catch (Exception)
              {
              }
              HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
              this.HttpContext.Session.Remove("IsLoginSuccess");

              //Enforce change password
              bool ibfupdatedpwd = false;
              if (userResult.UpdatePWDdate != null)
              {
                TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
                int Days = timedifference.Days;
                int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

                if (ipadssdays > 0 && Days >= ipadssdays)
                {
                  ibfupdatedpwd = true;
                }
              }

              if (SSOFlow)
              {
                userResult.IsImport = false;
                ibfupdatedpwd = false;
              }

              int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));
              MELTAFEN.Models.User oUser = VALDEDOR.Users.UsersBL.FetchUsersByUserId(userResult.UserId);

              if (oUser.IsB2BRequestedUser != null)
              {
                isB2BRequestedUser = Convert.ToBoolean(oUser.IsB2BRequestedUser);
              }

              if (VALDEDOR.IPAddressRuleBL.Is_IPAddress_BlockedByUser(Utility.GetClientIPAddress(), userResult.UserTypeName, userResult.UserId))
              {
                this.HttpContext.Session.Remove(En_Session.UserSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.Actoffcbkng.ToString());
                this.HttpContext.Session.Remove(En_Session.UserGroup.ToString());
                this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UsrGrpType.ToString());
                this.HttpContext.Session.Remove(En_Session.CountCorporates.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencySmalllogoPath.ToString());
                this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.UserParentSubAgencyIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.AdminUserIdSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporatedetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.SubAgencyDetailSession.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebPageList.ToString());
                this.HttpContext.Session.Remove(En_Session.CorporateWebpageActivityLogList.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporateID.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedCorporate.ToString());
                this.HttpContext.Session.Remove(En_Session.SelectedSubagency.ToString());
                this.HttpContext.Session.Remove(En_Session.LastAccessedTime.ToString());
                this.HttpContext.Session.Remove(En_Session.P.ToString());

                VALDEDOR.CommonBL.Clear_TripBasket_Sessions();
                VALDEDOR.CommonBL.Clear_All_Sessions(false);
                this.HttpContext.Session.Clear();

                return Redirect("http://www.google.co.in/");
              }
              VALDEDOR.CommonBL.UpdateActiveSession("", true);

              if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true || isB2BRequestedUser)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
                VALDEDOR.Users.UsersBL.UpdateIsB2BRequesteduser(userResult.UserId, false);
                return RedirectToAction("ProfileChangePassword", "Home");
              }
              else
              {
                HttpContextHelper.Current.Session.SetString("IsSSOSuccess", SSOFlow.ToString());
                if (string.IsNullOrEmpty(returnUrl))
                {
                  if (objUserLogin.SSORedirectType == "Admin")
                  {
                    this.HttpContext.Session.Remove(En_Session.UserCorporateIdSession.ToString());
                    this.HttpContext.Session.Remove(En_Session.UserSubAgencyIdSession.ToString());
                    return RedirectToAction("Index", "Home", new { area = "Admin" });
                  }
                  else
                  {
                    return RedirectToAction("Index", "Home");
                  }
                }
                else
                {
                  return Redirect(returnUrl);
                }
              }
            }

            else
            {
              // This message is shown for a group that matches none of the cases, or whose feature
              // switch is off, and the login view is rendered with it.
              ViewBag.errormsg = "Invalid username Or password";
            }
          }
          else
          {
            // IsLoginSuccess is cleared so that a failed attempt cannot carry an earlier
            // first-stage success into the second stage.
            HttpContextHelper.Current.Session.Remove("IsLoginSuccess");


            CoreIdentityUser user = signInManager.UserManager.FindByNameAsync(objUserLogin.UserName).Result;

            string isInValidLoginMessage = "Invalid username Or password";

            Log.Activity(En_LogActivity_Type.Login.ToString(), En_LogActivity_Status.Failed.ToString(), isInValidLoginMessage, objUserLogin.UserName);
            if (user != null)
            {
              // A lockout that has not yet ended, or an unapproved account, turns the message into
              // one that states the time left. For an unapproved account without LockoutEnd, the
              // time left is about zero, so the text shows 00 hours and 00 minutes.
              if (user.LockoutEnd.HasValue && user.LockoutEnd.GetValueOrDefault() > DateTimeOffset.UtcNow || !user.IsApproved)
              {
                TimeSpan timeLeft = user.LockoutEnd.GetValueOrDefault(DateTimeOffset.UtcNow) - DateTimeOffset.UtcNow;
                // Whole days are folded into hours: 1 day, 2 hours and 5 minutes left gives "26
                // hours and 05 minutes". Exactly one hour or one minute drops the plural s.
                int hours = timeLeft.Hours + (timeLeft.Days * 24);
                int minutes = timeLeft.Minutes;

                isInValidLoginMessage = $"user is Locked due to invalid attempts and will be unlocked in {hours:00} hour{(hours == 1 ? "" : "s")} and {minutes:00} minute{(minutes == 1 ? "" : "s")}";
              }
            }

            // A disabled sub-agency or corporate replaces the lock or default message with its own
            // resource text.
            if (isSubAgencyDisabled)
            {
              isInValidLoginMessage = TalviNex.Resources.GetResourceString("Common.DisableYourSubagencyMessage", true, "B2C");
            }
            else if (isCorporateDisabled)
            {
              isInValidLoginMessage = TalviNex.Resources.GetResourceString("Common.DisableYourCorporateMessage", true, "B2C");
            }



            // OTP users get OTP messages instead. A code that differs from the session value gives
            // invalidotp. A matching code within the time window gives resendotp, a matching
            // expired code gives the generic message, and an empty code asks for one.
            if (autoLoginCorporate)
            {
              if (!string.IsNullOrEmpty(objUserLogin.OTP))
              {
                if (Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.OTPDigits.ToString())) != objUserLogin.OTP.ToString())
                {
                  ViewBag.errormsg = TalviNex.Resources.GetResourceString("common.invalidotp");
                }
                else if (OTPActivationtimeMinute >= Convert.ToInt32(OTPActivationSeconds))
                {
                  ViewBag.errormsg = TalviNex.Resources.GetResourceString("common.resendotp");
                }
                else
                {
                  ViewBag.errormsg = "The user name or otp provided is incorrect.";
                }
              }
              else
              {
                ViewBag.errormsg = "Please enter otp";
              }
            }
            else
            {

              ViewBag.errormsg = isInValidLoginMessage;
            }
          }
        }
        else
        {
          // A failed captcha stops the first stage before any credential is checked.
          ViewBag.errormsg = TalviNex.Resources.GetResourceString("Common.CaptchaError");
        }
      }
      else if (objUserLogin.Stage == En_UserLoginStage.CRPcomp || objUserLogin.Stage == En_UserLoginStage.TMCcomp)
      {
        // Second stage: on the view returned by the first stage, the user chose a corporate
        // (CRPcomp) or a corporate or sub-agency (TMCcomp).
        string loginUserName = HttpContextHelper.Current.Session.GetString(En_Session.UserNameSession.ToString());
        // Accepted only while IsLoginSuccess is set and the session user name matches the posted
        // one, ignoring case. Otherwise the form is reset to the Login stage.
        if (HttpContextHelper.Current.Session.GetString("IsLoginSuccess") != null && !string.IsNullOrEmpty(loginUserName) && string.Equals(loginUserName, objUserLogin.UserName, StringComparison.OrdinalIgnoreCase))
        {
          HttpContextHelper.Current.Session.SetString(En_Session.Issignalr.ToString(), "B2B");
          HttpContextHelper.Current.Session.SetString(En_Session.LastAccessedTime.ToString(), DateTime.Now.ToString());

          string userid = userManager.FindByNameAsync(objUserLogin.UserName).Result.Id;
          Guid userId = Guid.Parse(userid);
          vw_Users userResult = UsersBL.FetchUserByGuid(userId);
          UserGroup userGrp = VALDEDOR.Users.UserGroupBL.FetchUserGroupByUserId(userResult.UserId);

          if (objUserLogin.Stage == En_UserLoginStage.CRPcomp)
          {
            // For CRPcomp, the posted CorporateId must be one of the user's corporates. They are
            // found the same way as in the first stage, including the fallback to the user's own
            // CorporateId.
            List<vw_Corporate> userCorporates = VALDEDOR.Users.CorporateBL.FetchCorporateListByUserId(userResult.UserId);
            if (userCorporates != null && userCorporates.Count == 0)
            {
              userCorporates = VALDEDOR.Users.CorporateBL.FetchCorporateListByCorporateId(userResult.CorporateId);
            }
            if (userCorporates == null || !userCorporates.Any(c => c.CorporateId == objUserLogin.CorporateId))
            {
              ViewBag.errormsg = "The user name or password provided is incorrect.";
              // A corporate outside that list resets the form to the Login stage with the generic
              // message.
              UserLogin corpLogin = new UserLogin();
              corpLogin.Stage = En_UserLoginStage.Login;
              return View(corpLogin);
            }
          }

          SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), userResult);

          string Employeeid = "";

          if (userResult.ExtNo != null)
          {
            Employeeid = userResult.ExtNo;
          }

          HttpContextHelper.Current.Session.SetString(En_Session.Actoffcbkng.ToString(), Employeeid);
          HttpContextHelper.Current.Session.SetString(En_Session.UserIdSession.ToString(), userResult.UserId.ToString());

          // The Identity user is found by the stored application user name, then signed in with a
          // non-persistent cookie.
          CoreIdentityUser userLogged = signInManager.UserManager.FindByNameAsync(userResult.UserName).Result;
          signInManager.SignInAsync(userLogged, isPersistent: false, null).GetAwaiter().GetResult();

          if (objUserLogin.Stage == En_UserLoginStage.CRPcomp)
          {
            // The chosen corporate becomes the session corporate, with its branch Pcc and its
            // currency. A CorporateId of 0 or less skips setMyCurrency.
            HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), objUserLogin.CorporateId.ToString());
            MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(objUserLogin.CorporateId).Branch;
            if (Branch != null)
            {
              if (!string.IsNullOrEmpty(Branch.Pcc))
              {
                HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
              }
            }
            if (objUserLogin.CorporateId > 0)
            {
              setMyCurrency(1, objUserLogin.CorporateId);
            }
            // Approval-process session data is refreshed only when a corporate was chosen.
            VALDEDOR.CommonBL.UpdateSessionCRTIsApprovalProcess();
          }
          else
          {
            // TMCcomp uses the posted ids only when Type is non-empty. When both ids are set, the
            // sub-agency's Pcc is written last and replaces the corporate's, provided its branch
            // has one.
            if (!string.IsNullOrEmpty(objUserLogin.Type))
            {
              if (objUserLogin.CorporateId != 0)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.UserCorporateIdSession.ToString(), objUserLogin.CorporateId.ToString());
                MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(objUserLogin.CorporateId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }
                }
              }

              if (objUserLogin.SubAgencyId != 0)
              {
                HttpContextHelper.Current.Session.SetString(En_Session.UserSubAgencyIdSession.ToString(), objUserLogin.SubAgencyId.ToString());
                MELTAFEN.Models.BranchMaster Branch = VALDEDOR.Users.SubAgencyBL.FetchById(objUserLogin.SubAgencyId).Branch;
                if (Branch != null)
                {
                  if (!string.IsNullOrEmpty(Branch.Pcc))
                  {
                    HttpContextHelper.Current.Session.SetString(En_Session.Pccnbr.ToString(), Branch.Pcc);
                  }
                }
              }
            }
          }


          SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), userGrp);
          // UpdateActiveSession is called with false in this stage, where the first-stage branches
          // pass true.
          VALDEDOR.CommonBL.UpdateActiveSession("", false);
          HttpContextHelper.Current.Session.SetString(En_Session.RemoveSignalr.ToString(), VALDEDOR.CommonBL.ErrorLogIconHide().ToString());
          this.HttpContext.Session.Remove("IsLoginSuccess");

          //Enforce change password
          bool ibfupdatedpwd = false;
          if (userResult.UpdatePWDdate != null)
          {
            TimeSpan timedifference = DateTime.Now - Convert.ToDateTime(userResult.UpdatePWDdate);
            int Days = timedifference.Days;
            int ipadssdays = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangewitinDays")) ? "0" : Shared.Value("PADSS_EnforcePwdChangewitinDays"));

            if (ipadssdays > 0 && Days >= ipadssdays)
            {
              ibfupdatedpwd = true;
            }
          }

          // The SSO waiver here depends on IsSSOSuccess in session, and that key is read only when
          // SSO is enabled.
          bool fromSSO = false;

          if (SSO_IsSSOEnable == 1)
          {
            fromSSO = this.HttpContext.Session.GetString("IsSSOSuccess") != null ? Convert.ToBoolean(this.HttpContext.Session.GetString("IsSSOSuccess")) : false;
          }

          if (fromSSO)
          {
            userResult.IsImport = false;
            ibfupdatedpwd = false;
          }

          int ireset = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("PADSS_EnforcePwdChangeonfirstlogin")) ? "0" : Shared.Value("PADSS_EnforcePwdChangeonfirstlogin"));

          // In this stage only the age and imported-user rules force the password change.
          if ((userResult.IsImport == true && ireset == 1) || ibfupdatedpwd == true)
          {
            HttpContextHelper.Current.Session.SetString(En_Session.sCheckChangePassword.ToString(), "true");
            return RedirectToAction("ProfileChangePassword", "Home");
          }

          if (string.IsNullOrEmpty(returnUrl))
          {
            return RedirectToAction("Index", "Home");
          }
          else
          {
            return Redirect(returnUrl);
          }

        }
        else
        {
          // A post without a matching first-stage login gets a fresh Login-stage model, so the
          // view starts over.
          ViewBag.errormsg = "The user name or password provided is incorrect.";
          UserLogin userLogin = new UserLogin();
          userLogin.Stage = En_UserLoginStage.Login;
          return View(userLogin);
        }
      }


      // Reached when the first stage did not redirect. Trip-basket session data is cleared before
      // the view is rendered.
      VALDEDOR.CommonBL.Clear_TripBasket_Sessions();


      // The posted model is returned, so a Stage changed to CRPcomp or TMCcomp puts the view into
      // account selection.
      return View(objUserLogin);
    }
  }
}
