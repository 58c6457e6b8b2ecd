using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using STPSessionHelper;
using TalviNex;
using ZendeFen.Classes;
using ZendeFen.Models;

namespace ZendeFen.Areas.Admin.Classes
{
    /// <summary>
    /// Base for the back-office controllers. BaseController sends an "admin" session away to Login;
    /// here it is the other way round: only an "admin" session gets in, any other goes to Login.
    /// The one exception: the new password that the page of a mailed reset link (Home/ForgetPasswordLink)
    /// posts to User/SaveChangePassword, for the user that link was checked for.
    /// </summary>
    public class AdminBaseController : BaseController
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string userType = HttpContextHelper.Current.Session.GetString(En_Session.En_Session_UserType.ToString()) ?? string.Empty;
            bool resetByLink = filterContext.ActionArguments.TryGetValue("ObjChangePassword", out object model) && model is ForgotChangePasswordModel reset
                && reset.UserId.ToString() == HttpContextHelper.Current.Session.GetString(En_Session.ForgetPasswordUserId.ToString());
            if (userType.ToLower() != "admin" && !resetByLink)
                filterContext.Result = new RedirectResult("~/Login");
        }
    }
}
