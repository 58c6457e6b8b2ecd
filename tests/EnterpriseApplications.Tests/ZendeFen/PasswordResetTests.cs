/*
 * Covers two account flows on a started site's session. The first is a reset-link post to the
 * Admin UserController made while nobody is signed in. The second is the public HomeController's
 * RegisterUser, with the mail server and database at listeners. The first test builds an
 * ActionExecutingContext by hand and calls OnActionExecuting directly, to see that the
 * controller's filter lets the post through before the action runs. The second checks the bodies
 * of the sent mails after the template's placeholders are filled.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using Xunit;
using ZendeFen.Areas.Admin.Controllers;
using ZendeFen.Models;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The mails of a new account and the new password that a mailed reset link's page posts, on a request of the started site (a session; the database and mail server, where needed, at listeners).</summary>
    [Collection("ZentaVik static state")]
    public class PasswordResetTests : HostedSiteTests
    {
        public PasswordResetTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void TheResetLinksPostGoesOnToSaveChangePassword()
        {
            // An empty config list replaces whatever static config an earlier test in the
            // collection left behind.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            // The method and path match the reset page's form post, so the filter sees the same
            // request the link's page would send.
            http.Request.Method = "POST";
            http.Request.Path = "/Admin/User/SaveChangePassword";
            // what Home/ForgetPasswordLink leaves for the user whose link it checked; nobody is signed in
            http.Session.SetString(En_Session.ForgetPasswordUserId.ToString(), "7");
            // The posted model names user 7, the same id that the session holds for the checked
            // link.
            var reset = new ForgotChangePasswordModel { UserId = 7, NewPassword = "N3w-pass!" };
            var users = ActivatorUtilities.CreateInstance<UserController>(scope.ServiceProvider);
            users.ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "Admin" }), new ControllerActionDescriptor()));
            // The model is passed as the action argument ObjChangePassword, the name model binding
            // would give it, with no other filters.
            var context = new ActionExecutingContext(users.ControllerContext, new List<IFilterMetadata>(), new Dictionary<string, object> { ["ObjChangePassword"] = reset }, users);

            users.OnActionExecuting(context);

            // A null Result means the filter did not short-circuit the request, so the action
            // would run for this anonymous post.
            Assert.Null(context.Result);
            // The action goes on to the database: the user's row is read first.
            Assert.Contains("SQL Server", users.SaveChangePassword(reset));
        }

        [Fact]
        public void TheRegistrationMailLeavesOutThePasswordTheUserChose()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Acme", Air_FlightBookingsEmail = "desk@example.com" } };
            using var smtp = new SmtpListener().ForSite();
            // The listener answers the e-mail check with SUCCESS, then the user type, then the
            // UserRegistration template, whose body shows the user name and the password
            // placeholder.
            using var sql = new SqlServerListener(new spCheckEmailResult { Status = "SUCCESS" }, new UserTypes { UserTypeId = 3, UserTypeName = "WLK" },
                new EmailTemplates { EmailType = "UserRegistration", Subject = "Welcome", Body = "#UserName# / #Password#" }).ForDataLayer();
            using var scope = factory.Services.CreateScope();
            var home = ActivatorUtilities.CreateInstance<global::ZendeFen.Controllers.HomeController>(scope.ServiceProvider);
            home.ControllerContext = new ControllerContext(new ActionContext(SessionContext.Start(scope.ServiceProvider), new RouteData(), new ControllerActionDescriptor()));

            // RegisterUser returns Success only after the mails have gone out through the SMTP
            // listener.
            Assert.Equal("Success", home.RegisterUser(new global::TalviNex.Users.UsersModel { UserName = "ann@example.com", FirstName = "Ann", Email = "ann@example.com", Password = "N3w-pass!" }));

            // Two mails are sent from the one template. In both, #UserName# becomes the user name
            // and #Password# becomes five asterisks instead of the chosen password.
            Assert.Equal(new[] { "ann@example.com / *****", "ann@example.com / *****" }, smtp.Mails.Select(m => m.HtmlBody.Trim()));
        }
    }
}
