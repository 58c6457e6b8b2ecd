using System.Security.Claims;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using TalviNex;
using Xunit;
using AdminHome = ZendeFen.Areas.Admin.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The back office's gate on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class AdminGateTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public AdminGateTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheBackOfficeAdmitsTheSessionOfTheAdminLoginAndSendsAnyOtherToLogin(bool adminLogin)
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            http.Request.Path = "/Admin/Home/Index";
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            if (adminLogin)
            {
                // what LoginController's super-admin branch leaves: a signed-in user, the user, the group, the admin id
                http.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "Identity.Application"));
                http.Session.SetString(En_Session.UserSession.ToString(), JsonConvert.SerializeObject(new vw_Users { UserId = 1, UserName = "admin" }));
                http.Session.SetString(En_Session.UserGroup.ToString(), JsonConvert.SerializeObject(new UserGroup { GroupType = En_UserGroupType.SA.ToString() }));
                http.Session.SetString(En_Session.AdminUserIdSession.ToString(), "1");
                http.Session.SetString(En_Session.UsrGrpType.ToString(), En_RoleType.SuperAdmin.ToString());
            }
            var routeData = new RouteData();
            routeData.Values["area"] = "Admin";
            var action = new ActionContext(http, routeData, new ControllerActionDescriptor());
            var admin = new AdminHome { ControllerContext = new ControllerContext(action) };
            var context = new ActionExecutingContext(action, new List<IFilterMetadata>(), new Dictionary<string, object>(), admin);

            admin.OnActionExecuting(context);

            Assert.Equal(adminLogin ? null : "~/Login", context.Result == null ? null : ((RedirectResult)context.Result).Url);
        }
    }
}
