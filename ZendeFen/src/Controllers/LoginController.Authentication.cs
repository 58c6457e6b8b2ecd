using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using STPSessionHelper;
using ZendeFen.Models;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// The sign-in helpers the login pieces and the partner APIs call: the session currency of a
    /// corporate or sub-agency, the captcha check, the two-factor state, and the authentication of
    /// an API caller by user name and password or by a corporate app's JWT.
    /// </summary>
    public partial class LoginController : Controller
    {
        /// <summary>
        /// Puts the currency of the signed-in corporate (Mode 1) or sub-agency (Mode 2) in session:
        /// its code, its rate to the base currency and its decimal format, which prices are shown in.
        /// </summary>
        private void setMyCurrency(int Mode, int? Id)
        {
            spGetCurrencyRateById_Result currency = CurrencyMasterBL.GetCurrencyRateById(Mode, Convert.ToInt32(Id));
            if (currency != null && !string.IsNullOrEmpty(currency.Currency))
            {
                HttpContext.Session.SetString(En_Session.Currency.ToString(), currency.Currency);
                HttpContext.Session.SetString(En_Session.CurrentCurrencyRate.ToString(), Convert.ToString(currency.Rate ?? 1));
                if (!string.IsNullOrEmpty(currency.DecimalDigit))
                    HttpContext.Session.SetString(En_Session.CurrencyFormat.ToString(), currency.DecimalDigit);
            }
        }

        /// <summary>
        /// The login page the redirects to Index/Login and ~/Login land on: its form posts to
        /// Index(UserLogin, returnUrl); a message left for it in TempData is shown.
        /// </summary>
        [HttpGet]
        public ActionResult Index(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            ViewBag.errormsg = TempData["login_errormsg"];
            // A login begins: its two-factor state (checked by the admin logins) starts here.
            SessionHelper.SetObjectAsJson(En_Session.VerificationViewModel.ToString(), new VerificationViewModel());
            return View(new UserLogin { Stage = En_UserLoginStage.Login });
        }

        public string AuthenticateCaptchaV3(string responcehash, string requestaction)
        {
            return CommonBL.AuthenticateCaptchaV3(responcehash, requestaction);
        }

        /// <summary>
        /// The two-factor state of the admin signing in as UserRole: a state verified in this
        /// session for that role stays verified; any other starts unverified, so the caller sends
        /// the admin to the authenticator page. It is stored under both session names the checks read.
        /// </summary>
        private void GenerateVerification(string UserRole)
        {
            VerificationViewModel model = SessionHelper.GetObjectFromJson<VerificationViewModel>(En_Session.VerificationViewModel.ToString()) ?? new VerificationViewModel();
            if (model.UserRole != UserRole)
            {
                model = new VerificationViewModel { UserRole = UserRole };
            }
            SessionHelper.SetObjectAsJson(En_Session.VerificationViewModel.ToString(), model);
            SessionHelper.SetObjectAsJson(En_Session.En_Session_VeifyAuth.ToString(), model);
        }

        /// <summary>
        /// A partner's user name and password checked against the Identity store. On success the
        /// user is put in session under the names the APIs read (ActiveUser, CliectSecretKey) and
        /// the one the site reads (UserSession). The answer is JSON: IsSuccess and Message.
        /// </summary>
        public string AuthenticateApiUser(UserLogin objUserLogin)
        {
            CoreIdentityUser identityUser = string.IsNullOrEmpty(objUserLogin.UserName) ? null : userManager.FindByNameAsync(objUserLogin.UserName).Result;
            if (identityUser == null || string.IsNullOrEmpty(objUserLogin.Password) || !signInManager.CheckPasswordSignInAsync(identityUser, objUserLogin.Password, true).Result.Succeeded)
            {
                return ApiLoginAnswer(false, "Invalid user name or password.");
            }
            return SetApiUser(identityUser);
        }

        /// <summary>
        /// A corporate mobile app's JWT (HMAC key, issuer and audience from the settings Jwt:Key,
        /// Jwt:Issuer, Jwt:Audience) whose name claim is a corporate user of the Identity store.
        /// </summary>
        public string AuthenticateCorporateUserByJwt(string jwtToken, IConfiguration configuration)
        {
            string key = configuration["Jwt:Key"];
            if (string.IsNullOrEmpty(jwtToken) || string.IsNullOrEmpty(key))
            {
                return ApiLoginAnswer(false, "Invalid token.");
            }
            ClaimsPrincipal principal;
            try
            {
                principal = new JwtSecurityTokenHandler().ValidateToken(jwtToken, new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)),
                    ValidIssuer = configuration["Jwt:Issuer"],
                    ValidAudience = configuration["Jwt:Audience"],
                    ValidateIssuer = !string.IsNullOrEmpty(configuration["Jwt:Issuer"]),
                    ValidateAudience = !string.IsNullOrEmpty(configuration["Jwt:Audience"])
                }, out _);
            }
            catch (Exception)
            {
                return ApiLoginAnswer(false, "Invalid token.");
            }
            string userName = principal.FindFirst(ClaimTypes.Name)?.Value ?? principal.FindFirst(JwtRegisteredClaimNames.Sub)?.Value;
            CoreIdentityUser identityUser = string.IsNullOrEmpty(userName) ? null : userManager.FindByNameAsync(userName).Result;
            if (identityUser == null)
            {
                return ApiLoginAnswer(false, "Invalid token.");
            }
            return SetApiUser(identityUser, true);
        }

        private string SetApiUser(CoreIdentityUser identityUser, bool corporateOnly = false)
        {
            vw_Users user = UsersBL.FetchUserByGuid(Guid.Parse(identityUser.Id));
            if (user == null || user.IsApproved == false || (corporateOnly && !(user.CorporateId > 0)))
            {
                return ApiLoginAnswer(false, "User is not active.");
            }
            SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), user);
            SessionHelper.SetObjectAsJson(En_Session.ActiveUser.ToString(), user);
            SessionHelper.SetObjectAsJson(En_Session.CliectSecretKey.ToString(), user);
            return ApiLoginAnswer(true, "Success");
        }

        private static string ApiLoginAnswer(bool isSuccess, string message)
        {
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "IsSuccess", isSuccess }, { "Message", message } });
        }
    }
}
