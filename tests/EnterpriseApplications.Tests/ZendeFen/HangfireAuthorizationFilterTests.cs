/*
 * Requests the Hangfire dashboard from a fresh client with no sign-in cookie and expects 401
 * Unauthorized, meaning the dashboard's authorization filter refuses anonymous visitors.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class HangfireAuthorizationFilterTests : HostedSiteTests
    {
        public HangfireAuthorizationFilterTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task AnAnonymousVisitorIsRefusedTheDashboard()
        {
            var response = await factory.CreateClient().GetAsync("/hangfire");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
