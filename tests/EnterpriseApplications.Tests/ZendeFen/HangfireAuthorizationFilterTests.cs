using Hangfire;
using Hangfire.Dashboard;
using Hangfire.InMemory;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using ZendeFen.AppStart;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class HangfireAuthorizationFilterTests
    {
        [Fact]
        public void AnAnonymousVisitorIsRefusedTheDashboard()
        {
            var context = new AspNetCoreDashboardContext(new InMemoryStorage(), new DashboardOptions(), new DefaultHttpContext { RequestServices = new ServiceCollection().BuildServiceProvider() });

            Assert.False(new HangfireAuthorizationFilter().Authorize(context));
        }
    }
}
