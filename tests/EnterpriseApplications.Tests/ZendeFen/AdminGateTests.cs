/*
 * Tests the back office's action filter on the admin home controller. A request built through
 * SessionContext carries either the session keys a super-admin login stores or none at all. The
 * controller's OnActionExecuting is then called directly with a hand-built ActionExecutingContext.
 * A null Result lets the action run, and any other result must be a redirect to the login page.
 * The class joins the "ZentaVik static state" collection because it overwrites
 * OBVATOStaticData.ObvatoConfig, a static that other tests also read.
 */
using System.Security.Claims;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TalviNex;
using Xunit;
using AdminHome = ZendeFen.Areas.Admin.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The back office's gate on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class AdminGateTests : HostedSiteTests
    {
        public AdminGateTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheBackOfficeAdmitsTheSessionOfTheAdminLoginAndSendsAnyOtherToLogin(bool adminLogin)
        {
            // Emptied so the filter reads no configuration left behind by another test in the
            // collection.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            http.Request.Path = "/Admin/Home/Index";
            if (adminLogin)
            {
                // what LoginController's super-admin branch leaves: a signed-in user, the user, the group, the admin id
                http.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "Identity.Application"));
                http.Session.SetString(En_Session.UserSession.ToString(), JsonConvert.SerializeObject(new vw_Users { UserId = 1, UserName = "admin" }));
                http.Session.SetString(En_Session.UserGroup.ToString(), JsonConvert.SerializeObject(new UserGroup { GroupType = En_UserGroupType.SA.ToString() }));
                http.Session.SetString(En_Session.AdminUserIdSession.ToString(), "1");
                http.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.SuperAdmin.ToString());
            }
            var admin = SessionContext.Controller<AdminHome>(http, "Admin");
            var context = new ActionExecutingContext(admin.ControllerContext, new List<IFilterMetadata>(), new Dictionary<string, object>(), admin);

            admin.OnActionExecuting(context);

            // The cast to RedirectResult fails the test if the filter refuses with any other
            // result type. When adminLogin is true, any non-null result fails the comparison
            // against null.
            Assert.Equal(adminLogin ? null : "~/Login", context.Result == null ? null : ((RedirectResult)context.Result).Url);
        }
    }
}
