using System;
using System.IO;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Hosting.Internal;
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

        /// <summary>Runs the action with the site's content root at a new folder, which it is given and which is removed afterwards.</summary>
        protected static void InNewContentRoot(Action<string> run)
        {
            var site = global::ZentaVik.HostEnvironmentAccessor.AppHostEnvironment;
            string root = Path.Combine(Path.GetTempPath(), "zendefen-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = root });
            try
            {
                run(root);
            }
            finally
            {
                global::ZentaVik.HostEnvironmentAccessor.Configure(site);
                Directory.Delete(root, true);
            }
        }
    }
}
