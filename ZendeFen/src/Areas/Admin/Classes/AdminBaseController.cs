using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using STPSessionHelper;
using TalviNex;
using VALDEDOR;
using ZendeFen.Classes;
using ZendeFen.Models;

namespace ZendeFen.Areas.Admin.Classes
{
    /// <summary>
    /// Base for the back-office controllers. Only a back-office login gets in: the session holds
    /// AdminUserIdSession (set by the super-admin, back-office and developer logins) or the user's
    /// group is super admin or developer admin; any other session goes to Login. An admitted
    /// session then goes through BaseController's checks.
    /// The one exception: the new password that the page of a mailed reset link (Home/ForgetPasswordLink)
    /// posts to User/SaveChangePassword, for the user that link was checked for, goes on to that action
    /// without BaseController's checks, which send a signed-out visitor to Login.
    /// </summary>
    public class AdminBaseController : BaseController
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            bool resetByLink = filterContext.ActionArguments.TryGetValue("ObjChangePassword", out object model) && model is ForgotChangePasswordModel reset
                && reset.UserId.ToString() == HttpContextHelper.Current.Session.GetString(En_Session.ForgetPasswordUserId.ToString());
            if (string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.AdminUserIdSession.ToString()))
                && !CommonBL.Is_Superadmin() && !CommonBL.Is_DevAdmin() && !resetByLink)
            {
                filterContext.Result = new RedirectResult("~/Login");
                return;
            }
            if (resetByLink)
                return;
            base.OnActionExecuting(filterContext);
        }
    }
}
