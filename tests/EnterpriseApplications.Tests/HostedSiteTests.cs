using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>Tests on the site the program starts, hosted once for the class.</summary>
    public abstract class HostedSiteTests : IClassFixture<WebApplicationFactory<Program>>
    {
        protected readonly WebApplicationFactory<Program> factory;

        /// <summary>start: the site is started before each test, for tests that use its services and accessors without a client.</summary>
        protected HostedSiteTests(WebApplicationFactory<Program> factory, bool start)
        {
            this.factory = factory;
            if (start) factory.CreateClient();
        }
    }
}
