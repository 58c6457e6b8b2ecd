using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The login page, a wrong method and LogOff on the started site (no database).</summary>
    [Collection("ZentaVik static state")]
    public class LoginTests : HostedSiteTests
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
    }
}
