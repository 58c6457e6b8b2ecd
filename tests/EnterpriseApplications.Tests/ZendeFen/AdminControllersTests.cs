/*
 * Drives back-office, dashboard and activity-booking controller actions of the started site and
 * judges each by what it leaves behind: TempData entries, a returned string, HTTP status codes,
 * SQL statements a SqlServerListener recorded, or mails an SmtpListener caught. Most tests build
 * the controller by hand from a fresh service scope and give it a session-backed HttpContext. The
 * delete test instead sends real requests through the site's pipeline with an HttpClient. Where
 * the identity store is involved, the scoped ApplicationDbContext is pointed at a listener before
 * the controller is created from the same scope. Tests that read the shared OBVATOStaticData set
 * it first, and the collection attribute keeps them from running in parallel with other classes
 * that share it.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using TalviNex;
using Xunit;
using ZendeFen.Areas.Admin.Controllers;
using ZendeFen.Data;
using ZendeFen.Models;
using ActivitiesHome = ZendeFen.Areas.Activities.Controllers.HomeController;
using DashboardHome = ZendeFen.Areas.Dashboard.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Back-office, dashboard and booking actions on a request of the started site (a session; the portal database, where needed, at a SQL Server listener).</summary>
    [Collection("ZentaVik static state")]
    public class AdminControllersTests : HostedSiteTests
    {
        /// <summary>
        /// Passes start: true to the base class, which starts the site, and each test then takes
        /// its own scope from factory.Services.
        /// </summary>
        public AdminControllersTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// The requested account is always "ann". Only a session whose user is also "ann" gets a
        /// temporary password. Another signed-in user ("bob") or no session entry at all (null)
        /// gets none.
        /// </summary>
        [Theory]
        [InlineData("ann", true)]
        [InlineData("bob", false)]
        [InlineData(null, false)]
        public void HelpDeskAccessMakesATemporaryPasswordOnlyForTheSignedInUsersOwnAccount(string signedIn, bool made)
        {
            // The identity row and the vw_Users row share one Guid, as Id here and as UserUniqueId
            // on the next line, so both stores describe the same account.
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            using var sql = new SqlServerListener(identity, new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann" });
            using var scope = factory.Services.CreateScope();
            var identityStore = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            // The connection string and the model must be given before the controller is created
            // from this scope, because any ApplicationDbContext it resolves here is this same
            // scoped instance.
            identityStore.Database.SetConnectionString(sql.ConnectionString);
            sql.Models.Add(identityStore.GetService<IDesignTimeModel>().Model);
            // The vw_Users row is meant for the site's data layer, so the same listener serves
            // that layer as well as the identity store.
            sql.ForDataLayer();
            var http = SessionContext.Start(scope.ServiceProvider);
            // With signedIn null no UserSession entry is written, which leaves nobody signed in.
            if (signedIn != null)
            {
                // The session user keeps UserId 7 in every case and only its UserName varies, so
                // the outcome turns on the name alone.
                http.Session.SetString(En_Session.UserSession.ToString(), JsonConvert.SerializeObject(new vw_Users { UserId = 7, UserName = signedIn }));
            }
            var helpDesk = ActivatorUtilities.CreateInstance<HelpDeskController>(scope.ServiceProvider);
            // A controller made by ActivatorUtilities has no context of its own. The
            // session-bearing HttpContext and the Admin area route value are therefore attached
            // here, before the action runs.
            helpDesk.ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "Admin" }), new ControllerActionDescriptor()));

            // The action's return value is not checked; TempData alone shows whether a password
            // was made.
            helpDesk.MarketAdminAccess("MarketAdminUser", "ann");

            // the account's name and new password, left for the login page to sign in with
            Assert.Equal(made, helpDesk.TempData.ContainsKey("MarketAdminLoginDetail"));
        }

        /// <summary>
        /// An empty payment answer with the CreditCard type must come back as "Fail", not as a
        /// success for a booking that was never paid.
        /// </summary>
        [Fact]
        public void ACardActivityConfirmedWithoutAPaymentAnswerFailsInsteadOfSucceedingUnbooked()
        {
            // An empty config list replaces whatever an earlier test in the collection left, so no
            // configured key can steer the outcome.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            var home = SessionContext.Controller<ActivitiesHome>(SessionContext.Start(scope.ServiceProvider), "Activities");

            // the Confirmation page posts TempData's PaymentSuccess, empty when no gateway answer came back
            Assert.Equal("Fail", home.ConfirmationProcessing("", En_PaymentType.CreditCard.ToString()));
        }

        [Fact]
        public void ANewUserHasItsRoleOnceCreated()
        {
            // The listener serves only the Traveler role, the one CreateNewUser is asked for
            // through En_CustomerTypes.Traveler. The test passes when an AspNetUserRoles insert
            // appears among the recorded statements.
            var role = new Microsoft.AspNetCore.Identity.IdentityRole { Id = "r1", Name = "Traveler", NormalizedName = "TRAVELER" };
            using var sql = new SqlServerListener(role);
            using var scope = factory.Services.CreateScope();
            var identityStore = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            identityStore.Database.SetConnectionString(sql.ConnectionString);
            sql.Models.Add(identityStore.GetService<IDesignTimeModel>().Model);
            var http = SessionContext.Start(scope.ServiceProvider);
            var users = ActivatorUtilities.CreateInstance<UserController>(scope.ServiceProvider);
            users.ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "Admin" }), new ControllerActionDescriptor()));

            users.CreateNewUser(new global::TalviNex.Users.UsersModel { UserName = "ann", Email = "ann@example.com", Password = "N3w-pass!" }, En_CustomerTypes.Traveler);

            Assert.Contains(sql.Calls, c => c.Sql.Contains("INSERT INTO [AspNetUserRoles]"));
        }

        /// <summary>
        /// Worked cases, with the query asking for UserId 9 and the signed-in user being 7. For TAC
        /// the filter offers only user 7, so 9 is refused and the procedure gets 7. For TAM the
        /// filter offers user 9, so the procedure gets 9.
        /// </summary>
        [Theory]
        [InlineData("TAC", 7, 7)]
        [InlineData("TAM", 9, 9)]
        public void TheDashboardChartsShowAUserTheFilterOffersAndOtherwiseTheSignedInUsersOwn(string groupType, int offered, long shown)
        {
            // Only the decimal format key is configured, so every other config lookup finds
            // nothing.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Currency_DecimalDigit_Format", Val = "0.00" } };
            // the users the dashboard filter offers: a consultant only himself, a manager his consultants
            using var sql = new SqlServerListener(new User { UserId = offered, FirstName = "Ann" }, new UserGroup { Usergroupid = 3, GroupType = "TAC" }).ForDataLayer();
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            http.Session.SetString(En_Session.UserSession.ToString(), JsonConvert.SerializeObject(new vw_Users { UserId = 7, GroupType = groupType }));
            var dashboard = SessionContext.Controller<DashboardHome>(http, "Dashboard");
            dashboard.Request.QueryString = new QueryString("?UserId=9");

            dashboard.QuotationSummary();

            // Assert.Single requires exactly one spDashquotecount call. Convert.ToInt64 then
            // compares its UserId parameter whatever numeric type it was recorded as.
            Assert.Equal(shown, Convert.ToInt64(Assert.Single(sql.Calls, c => c.Sql.Contains("[spDashquotecount]")).Values["UserId"]));
        }

        [Fact]
        public async Task ABlogCategoryOrUDIDIsDeletedByAPostWithTheFormTokenAndNotByALink()
        {
            // Requests here run through the site's pipeline rather than a hand-made controller, so
            // the shared static data is marked ready with an empty config before the client is
            // made.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            OBVATOStaticData.IsInitialized = true;
            using var sql = new SqlServerListener(new DynamicUDIDMaster { RuleId = 4 }).ForDataLayer();
            // Redirects are not followed, so a redirect would show up as its own status code
            // instead of the page it leads to.
            var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            // Both actions are checked with id 4, the RuleId of the only row the listener serves.
            foreach (string delete in new[] { "/Admin/BlogCategory/DeleteBlogCategory?blogCategoryid=4", "/Admin/UDIDMaster/DeleteUDIDMaster?id=4" })
            {
                // A GET must be refused with 405, so a plain link cannot delete. A POST without
                // antiforgery tokens must be refused with 400.
                Assert.Equal(405, (int)(await client.GetAsync(delete)).StatusCode);
                Assert.Equal(400, (int)(await client.PostAsync(delete, null)).StatusCode);
            }

            // the page's post carries the token that the site hands out beside its cookie
            var tokens = factory.Services.GetRequiredService<IAntiforgery>().GetTokens(new DefaultHttpContext { RequestServices = factory.Services });
            // The cookie token goes in a Cookie header under the configured antiforgery cookie
            // name, and the request token goes under the header name the service reports. The pair
            // must match for validation to pass.
            var post = new HttpRequestMessage(HttpMethod.Post, "/Admin/UDIDMaster/DeleteUDIDMaster?id=4");
            post.Headers.Add("Cookie", factory.Services.GetRequiredService<IOptions<AntiforgeryOptions>>().Value.Cookie.Name + "=" + tokens.CookieToken);
            post.Headers.Add(tokens.HeaderName, tokens.RequestToken);
            // The action answers "true", and the listener must have received the DELETE for the
            // UDID row.
            Assert.Equal("true", await (await client.SendAsync(post)).Content.ReadAsStringAsync());
            Assert.Contains(sql.Calls, c => c.Sql.Contains("DELETE FROM [DynamicUDIDMaster]"));
        }

        [Fact]
        public void AUserThatAnAdministratorCreatesIsMailedAResetLinkAndNoPassword()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // Static portal settings are given for language 1, with a company name and a bookings
            // sender address.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, CompanyName = "Acme", Air_FlightBookingsEmail = "desk@example.com" } };
            var ann = Guid.NewGuid();
            // Identity rows: the SA role, plus a placeholder in the second slot that the mail
            // callback below replaces with the new user.
            var identityRows = new object[] { new Microsoft.AspNetCore.Identity.IdentityRole { Id = "r1", Name = "SA", NormalizedName = "SA" }, new object() };
            using var identity = new SqlServerListener(identityRows);
            // Data-layer rows: group 2 of type SA, a SUCCESS email check, the SA user type, and
            // the view and user rows for "ann" under one Guid. The last row is the ImportedUser
            // template, whose body carries #UserName#, #Password# and #Link# markers, so a
            // password filled in would surface in the mail body.
            using var sql = new SqlServerListener(new UserGroup { Usergroupid = 2, GroupType = "SA", UserGroupName = "Admins" }, new spCheckEmailResult { Status = "SUCCESS" }, new UserTypes { UserTypeId = 3, UserTypeName = "SA" },
                new vw_Users { UserId = 7, UserUniqueId = ann, UserName = "ann", PassengerEmail = "ann@example.com" }, new User { UserId = 7, UserUniqueId = ann },
                new EmailTemplates { EmailType = "ImportedUser", Subject = "Welcome", Body = "#UserName# / #Password# #Link#" }).ForDataLayer();
            using var smtp = new SmtpListener().ForSite();
            // the listener answers a SELECT from its given rows: once the welcome mail is out, the identity store holds the new user
            smtp.Received = mail => identityRows[1] = new CoreIdentityUser { Id = ann.ToString(), UserName = "ann", NormalizedUserName = "ANN", Email = "ann@example.com", SecurityStamp = "s", IsApproved = true };
            using var scope = factory.Services.CreateScope();
            var identityStore = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            // Two listeners are in play: the identity store uses this one, while ForDataLayer
            // above sent the site's data layer to the other.
            identityStore.Database.SetConnectionString(identity.ConnectionString);
            identity.Models.Add(identityStore.GetService<IDesignTimeModel>().Model);
            var http = SessionContext.Start(scope.ServiceProvider);
            // The session marks the acting administrator as group type SA, and no UserSession
            // entry is set.
            http.Session.SetString(En_Session.GroupType.ToString(), "SA");
            var users = ActivatorUtilities.CreateInstance<UserController>(scope.ServiceProvider);
            users.ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "Admin" }), new ControllerActionDescriptor()));

            // UserGroupId 2 matches the served UserGroup. A password is typed in so the checks
            // below can prove it never reaches a mail.
            users.ManageUser(new global::TalviNex.Users.UsersModel { UserName = "ann", FirstName = "Ann", LastName = "Lee", Email = "ann@example.com", Password = "N3w-pass!", UserGroupId = 2 });

            Assert.Equal("User Created Successfully.", users.TempData["successmsg"]);
            // Every caught mail is searched for the typed password, not only the one addressed to
            // the new user.
            Assert.DoesNotContain(smtp.Mails, m => m.HtmlBody.Contains("N3w-pass!"));
            // The mail to the new address must carry the one-time reset link with that address and
            // a Key parameter.
            Assert.Contains(smtp.Mails, m => m.To.ToString() == "ann@example.com" && m.HtmlBody.Contains("/Login/OneTimeForgetPasswordLink?Email=ann@example.com&Key="));
        }
    }
}
