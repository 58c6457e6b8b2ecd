using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using STPSessionHelper;
using TalviNex;
using VALDEDOR;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Classes
{
    /// <summary>
    /// Base for the back-office controllers. Only a back-office login gets in: the session holds
    /// AdminUserIdSession (set by the super-admin, back-office and developer logins) or the user's
    /// group is super admin or developer admin; any other session goes to Login. An admitted
    /// session then goes through BaseController's checks.
    /// </summary>
    public class AdminBaseController : BaseController
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (string.IsNullOrEmpty(HttpContextHelper.Current.Session.GetString(En_Session.AdminUserIdSession.ToString()))
                && !CommonBL.Is_Superadmin() && !CommonBL.Is_DevAdmin())
            {
                filterContext.Result = new RedirectResult("~/Login");
                return;
            }
            base.OnActionExecuting(filterContext);
        }
    }
}
