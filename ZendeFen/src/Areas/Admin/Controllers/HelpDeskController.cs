/*
 * Issues a temporary help-desk login for an admin account and hands it to the login page. Both
 * access actions look up the user through Identity and UsersBL. They then insert a HelpDeskDetail
 * row holding a fresh random password that is valid for four hours, sign out the current identity,
 * and store the user name and that password in TempData under "MarketAdminLoginDetail". Finally
 * they redirect to Login/Index. MarketAdminAccess1 first checks a supplied user name and password,
 * while MarketAdminAccess requires the session user to match UserName. GetAgencyDetails decides
 * from the session user's group type whether this handoff is offered and returns the URL and names
 * to use.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using VALDEDOR;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class HelpDeskController : Controller
    {
        #region Constructor
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly ILogger<HelpDeskController> logger;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;
        public HelpDeskController(

            UserManager<CoreIdentityUser> userManager ,
            IHttpContextAccessor httpContextAccessor,
            ILogger<HelpDeskController> logger,
            SignInManager<CoreIdentityUser> signInManager
        )
        {
            this.userManager = userManager;
            this.logger = logger;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }
        #endregion
        public ActionResult MarketAdminAccess1(string MarketAdminUserName, string UserName, string Password)
        {
            // Blocks on the async sign-in. Because lockoutOnFailure is true, a bad password counts
            // toward lockout. Any result other than Succeeded skips record creation and goes to
            // the bare redirect at the end.
            var result = signInManager.PasswordSignInAsync(UserName, Password, isPersistent: false, lockoutOnFailure: true).Result;
            if (result.Succeeded)
            {
                try
                {
                    HelpDeskDetail details = new HelpDeskDetail();
                    // The Identity user Id is parsed as a Guid to find the application's user row.
                    // If FindByNameAsync finds no user, the resulting exception is swallowed and
                    // no TempData is set.
                    string identityUserId = userManager.FindByNameAsync(UserName).Result.Id.ToString();
                    Guid userGuid = Guid.Parse(identityUserId);
                    vw_Users objUser = UsersBL.FetchUserByGuid(userGuid);
                    DateTime dt = DateTime.Now;
                    // Expiry is four hours after local server time, so access issued at 10:00
                    // expires at 14:00.
                    dt = dt.AddHours(4);
                    details.ExpieryAccess = (DateTime?)dt;
                    // The handed-over password is a newly generated GUID string, not the account's
                    // real password, and it is stored on the help-desk record.
                    details.Password = Guid.NewGuid().ToString();
                    details.IsActive = new bool?(true);
                    details.UserId = new int?(objUser.UserId);
                    details.CreatedBy = objUser.UserName;
                    details.AccessGivenTo = MarketAdminUserName;
                    details.IsMarketAdminAccess = new bool?(true);
                    HelpDeskDetailBL.Insert(details);
                    AdminLogOnModel logOnModel = new AdminLogOnModel();
                    logOnModel.UserName = objUser.UserName;
                    logOnModel.Password = details.Password;
                    // The caller is signed out before the redirect, so the login page receives
                    // only the TempData credentials.
                    signInManager.SignOutAsync();
                    logger.LogInformation("User logged out.");
                    // TempData carries the model across the redirect for the login page to read.
                    TempData["MarketAdminLoginDetail"] = logOnModel;

                    return RedirectToAction("Index", "Login");
                }
                catch (Exception ex)
                {
                }
            }
            // Reached after a failed sign-in or a swallowed exception, and the redirect carries no
            // login detail.
            return RedirectToAction("Index", "Login");
        }
        public ActionResult MarketAdminAccess(string MarketAdminUserName, string UserName)
        {
            try
            {
                // The session user is read from JSON-serialized session state. A missing session
                // user, or a name that differs ignoring case ("Admin" matches "admin"), redirects
                // without creating a record.
                vw_Users objLoggedMarketUser = STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                if (objLoggedMarketUser == null || !string.Equals(objLoggedMarketUser.UserName, UserName, StringComparison.OrdinalIgnoreCase))
                    return RedirectToAction("Index", "Login");
                HelpDeskDetail details = new HelpDeskDetail();
                string identityUserId = userManager.FindByNameAsync(UserName).Result.Id.ToString();
                Guid userGuid = Guid.Parse(identityUserId);
                vw_Users objUser = UsersBL.FetchUserByGuid(userGuid);

                DateTime dt = DateTime.Now;
                dt = dt.AddHours(4);
                details.ExpieryAccess = (DateTime?)dt;
                details.Password = Guid.NewGuid().ToString();
                details.IsActive = new bool?(true);
                details.UserId = new int?(objUser.UserId);
                details.CreatedBy = objUser.UserName;
                details.AccessGivenTo = MarketAdminUserName;
                details.IsMarketAdminAccess = new bool?(true);
                HelpDeskDetailBL.Insert(details);

                AdminLogOnModel logOnModel = new AdminLogOnModel();
                logOnModel.UserName = objUser.UserName;
                logOnModel.Password = details.Password;
                signInManager.SignOutAsync();
                logger.LogInformation("User logged out.");

                TempData["MarketAdminLoginDetail"] = logOnModel;

                return RedirectToAction("Index", "Login");
            }
            catch (Exception ex)
            {
            }
            // Reached only when an exception was swallowed, and no TempData is set.
            return RedirectToAction("Index", "Login");

        }
        public JsonResult GetAgencyDetails()
        {
            try
            {
                // A missing session user throws on the next lookup and ends in the catch, which
                // returns success false.
                vw_Users objLoggedMarketUser = STPSessionHelper.SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                UserGroup objUGroup = new UserGroup();
                string GroupType = "";
                bool isAdminEnabled = false;
                objUGroup = UserGroupBL.FetchUserGroupById(Convert.ToInt32(objLoggedMarketUser.UserGroupid));
                GroupType = objUGroup.GroupType;
                // If enabledadmin is null, .Value throws, and the catch turns that into success
                // false.
                isAdminEnabled = objUGroup.enabledadmin.Value;
                // SA and DA groups always qualify. CRC and SAA also need admin enabled and their
                // matching feature active.
                if (GroupType == "SA" || GroupType == "DA")
                {
                    // Uses the MarketAdminUser session string, or the literal "MarketAdminUser"
                    // when the session has none.
                    string MarketAdmin = SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString()) != null ? Convert.ToString(SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString())) : "MarketAdminUser";
                    string UserName = objLoggedMarketUser.UserName;
                    string URL = this.Request.Scheme + "://" + this.Request.Host.ToString();
                    // The field named AgencyUserPassword carries the session user's name.
                    return Json(new { success = true, url = URL, AgencyUserName = MarketAdmin, AgencyUserPassword = UserName });
                }
                else if (isAdminEnabled && CommonBL.Is_Corporate_Active() && GroupType == "CRC")
                {
                    string MarketAdmin = SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString()) != null ? Convert.ToString(SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString())) : "MarketAdminUser";
                    string UserName = objLoggedMarketUser.UserName;
                    string URL = this.Request.Scheme + "://" + this.Request.Host.ToString();
                    return Json(new { success = true, url = URL, AgencyUserName = MarketAdmin, AgencyUserPassword = UserName });
                }
                else if (isAdminEnabled && CommonBL.Is_SubAgency_Active() && GroupType == "SAA")
                {
                    string MarketAdmin = SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString()) != null ? Convert.ToString(SessionExtensions.GetString(this.HttpContext.Session, En_Session.MarketAdminUser.ToString())) : "MarketAdminUser";
                    string UserName = objLoggedMarketUser.UserName;
                    string URL = this.Request.Scheme + "://" + this.Request.Host.ToString();
                    return Json(new { success = true, url = URL, AgencyUserName = MarketAdmin, AgencyUserPassword = UserName });
                }
                else
                {
                    // Any other group type, or a disabled flag or feature, is refused.
                    return Json(new { success = false });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false });
            }
        }
    }
}
