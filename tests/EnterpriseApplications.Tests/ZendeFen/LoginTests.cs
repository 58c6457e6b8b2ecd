using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The login page, a wrong method and LogOff on the started site (no database); the logins on a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class LoginTests : HostedSiteTests, IDisposable
    {
        public LoginTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task TheLoginPageShowsTheFormThatPostsToTheLogin()
        {
            var client = factory.CreateClient();

            var response = await client.GetAsync("/Login?returnUrl=%2FFlight");

            Assert.Equal(200, (int)response.StatusCode);
            string page = await response.Content.ReadAsStringAsync();
            Assert.Contains("<form method=\"post\" action=\"/Login\">", page);
            Assert.Contains("name=\"UserName\"", page);
            Assert.Contains("<input type=\"password\" name=\"Password\" />", page);
            Assert.Contains("name=\"returnUrl\" value=\"/Flight\"", page);
            Assert.Equal(405, (int)(await client.GetAsync("/Login/TravelAgentRegistration")).StatusCode);
        }

        [Fact]
        public async Task LogOffSignsOutAndReturnsToTheLoginPage()
        {
            var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

            var response = await client.GetAsync("/Home/LogOff");

            Assert.Equal("/Login", response.Headers.Location.OriginalString);
            Assert.Contains(response.Headers.GetValues("Set-Cookie"), c => c.StartsWith(".AspNetCore.Identity.Application=;"));
        }

        [Theory]
        [InlineData("SA", true)]
        [InlineData("DA", true)]
        [InlineData("TAD", false)]
        public async Task ALoginTakesTheBranchOfItsStoredGroupCode(string group, bool admin)
        {
            var client = Site(group);

            var login = await SignIn(client);
            var backOffice = await client.GetAsync("/Admin/Home/Index");

            if (admin)
            {
                Assert.Equal("/", login.Headers.Location.OriginalString);
                Assert.Contains("<h2>Dashboard</h2>", await backOffice.Content.ReadAsStringAsync());
            }
            else
            {
                Assert.Contains("Invalid username Or password", await login.Content.ReadAsStringAsync());
                Assert.Equal("/Login", backOffice.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public async Task ThePasswordFormSendsTheSignedOutToLoginAndShowsItsMessages()
        {
            var client = Site("SA");

            Assert.Equal("/Login?ReturnUrl=%2FHome%2FProfileChangePassword", (await client.GetAsync("/Home/ProfileChangePassword")).Headers.Location.PathAndQuery);
            await SignIn(client);
            var form = await client.PostAsync("/Home/ProfileChangePassword", new FormUrlEncodedContent(new Dictionary<string, string> { ["OldPassword"] = "", ["NewPassword"] = "" }));

            string page = await form.Content.ReadAsStringAsync();
            Assert.Equal(200, (int)form.StatusCode);
            Assert.Contains("The OldPassword field is required.", page);
            Assert.Contains("name=\"NewPassword\"", page);
        }

        [Fact]
        public async Task TheTravellersPageSignsInAndFillsAUserWithTheDeclaredNamesAndMvcDates()
        {
            var client = Site("SA");

            Assert.Equal("\"false_UserNamePasswordRequire\"", await (await client.PostAsync("/Home/Login", Form("", ""))).Content.ReadAsStringAsync());
            Assert.Equal("\"false_WrongUser\"", await (await client.PostAsync("/Home/Login", Form("ann", "wrong"))).Content.ReadAsStringAsync());
            Assert.Equal("\"true\"", await (await client.PostAsync("/Home/Login", Form("ann", "Pass-1234"))).Content.ReadAsStringAsync());
            var user = await client.PostAsync("/Flight/Home/FetchSelectedUser", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserId"] = "7" }));

            string fill = await user.Content.ReadAsStringAsync();
            Assert.Contains("\"FirstName\":\"Ann\"", fill);
            Assert.StartsWith("/Date(", (string)JsonConvert.DeserializeObject<JObject>(fill, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })["DOB"]);
        }

        private SqlServerListener sql;
        private WebApplicationFactory<Program> site;

        /// <summary>The site on a SQL Server listener that holds the user "ann" (password Pass-1234) of the group stored as group; its client keeps the cookies.</summary>
        private HttpClient Site(string group)
        {
            Settings(("Currency_Default", "AED"));
            OBVATOStaticData.IsInitialized = true;
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings() };
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            sql = new SqlServerListener(identity, new User { UserId = 7, UserGroupid = 3 }, new UserGroup { Usergroupid = 3, GroupType = group },
                new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann", CorporateId = 0, FirstName = "Ann", DOB = new DateTime(1990, 5, 17) });
            site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            using var scope = site.Services.CreateScope();
            // The Identity store's tables first: the portal's model maps AspNetUsers too.
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            sql.Models.Add(scope.ServiceProvider.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            return client;
        }

        private static FormUrlEncodedContent Form(string userName, string password)
        {
            return new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = userName, ["Password"] = password });
        }

        private static Task<HttpResponseMessage> SignIn(HttpClient client)
        {
            return client.PostAsync("/Login", Form("ann", "Pass-1234"));
        }

        public void Dispose()
        {
            site?.Dispose();
            sql?.Dispose();
            // the program's start pointed the data layer at the listener
            STPConfigurationAccessor.Configure(factory.Services.GetRequiredService<IConfiguration>());
        }
    }
}
