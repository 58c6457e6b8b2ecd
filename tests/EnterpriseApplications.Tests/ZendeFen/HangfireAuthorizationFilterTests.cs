using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class HangfireAuthorizationFilterTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public HangfireAuthorizationFilterTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task AnAnonymousVisitorIsRefusedTheDashboard()
        {
            var response = await factory.CreateClient().GetAsync("/hangfire");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
