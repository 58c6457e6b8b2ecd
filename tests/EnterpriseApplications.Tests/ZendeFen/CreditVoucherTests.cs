/*
 * Signs an administrator in through the site's real login form, then opens a credit voucher
 * request page and checks the SQL that page sent. The site is started against a SqlServerListener
 * seeded with an identity user, its User and UserGroup rows (group type SA), the vw_Users row tied
 * to the identity id, and one vw_Credit_Request row. After the site is built, both EF contexts'
 * design-time models are given to the listener. The login must come first, because the voucher
 * page is requested with the cookie the login leaves on the same client. The class is in an xUnit
 * collection, so it never runs in parallel with tests that set the same static state.
 */
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using Xunit;
using ZendeFen.Data;
using ZendeFen.Models;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The credit voucher requests' pages (CRVoucher HomeController) over HTTP for a signed-in administrator, the portal database at a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class CreditVoucherTests : HostedSiteTests
    {
        public CreditVoucherTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task ARequestOfAnIdAbove32767IsOpenedByItsId()
        {
            Settings(("PaymentGateway_Provider", "telr"), ("Currency_Default", "AED"), ("Currency_DecimalDigit_Format", "0.00"));
            OBVATOStaticData.IsInitialized = true;
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { PG_Provider = "telr" } };
            var identity = new CoreIdentityUser { Id = Guid.NewGuid().ToString(), UserName = "ann", NormalizedUserName = "ANN", SecurityStamp = "s", IsApproved = true };
            identity.PasswordHash = new PasswordHasher<CoreIdentityUser>().HashPassword(identity, "Pass-1234");
            using var sql = new SqlServerListener(identity, new User { UserId = 7, UserGroupid = 3 }, new UserGroup { Usergroupid = 3, GroupType = "SA" }, new vw_Users { UserId = 7, UserUniqueId = Guid.Parse(identity.Id), UserName = "ann" },
                new vw_Credit_Request { RequestId = 40000, CompanyId = 5, Type = "Subagency" });
            // Both connection strings point at the listener, so sign-in and the portal data both
            // read the seeded rows.
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            var services = site.Services.CreateScope().ServiceProvider;
            // The models come from the built site's services, so they can only be added once the
            // site exists.
            sql.Models.Add(services.GetRequiredService<ApplicationDbContext>().GetService<IDesignTimeModel>().Model);
            sql.Models.Add(services.GetRequiredService<RENLERIXContext>().GetService<IDesignTimeModel>().Model);
            // Redirects are off so the 302's Location can be read. "/" means the password was
            // accepted, and the client keeps the sign-in cookie for the next request.
            Assert.Equal("/", (await client.PostAsync("/Login", new FormUrlEncodedContent(new Dictionary<string, string> { ["UserName"] = "ann", ["Password"] = "Pass-1234" }))).Headers.Location.OriginalString);

            await client.GetAsync("/CRVoucher/Home/ManageCreditVoucher?Id=40000&Type=Subagency");

            // EF Core's SQL Server provider writes TOP(1) for a single-row fetch. Exactly one such
            // read of the view must be sent, and 40000, above Int16's 32767, must be among its
            // parameters, so the id reached the query whole.
            var opened = Assert.Single(sql.Calls, c => c.Sql.Contains("FROM [vw_Credit_Request]") && c.Sql.Contains("TOP(1)"));
            Assert.Contains(40000, opened.Values.Values.Select(v => Convert.ToInt32(v)));
        }
    }
}
