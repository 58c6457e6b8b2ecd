using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using STPSessionHelper;
using TalviNex;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Classes
{
    /// <summary>
    /// Base for the back-office controllers. BaseController sends an "admin" session away to Login;
    /// here it is the other way round: only an "admin" session gets in, any other goes to Login.
    /// </summary>
    public class AdminBaseController : BaseController
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string userType = HttpContextHelper.Current.Session.GetString(En_Session.En_Session_UserType.ToString()) ?? string.Empty;
            if (userType.ToLower() != "admin")
                filterContext.Result = new RedirectResult("~/Login");
        }
    }
}
