using CacheManager;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class ProgramTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public ProgramTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task ResultHubNegotiateAnswers()
        {
            var client = factory.CreateClient();
            var response = await client.PostAsync("/resultHub/negotiate?negotiateVersion=1", null);
            response.EnsureSuccessStatusCode();
            Assert.Contains("connectionToken", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public void StaticCacheUsesTheMemoryCacheTheStartConfigured()
        {
            var memoryCache = factory.Services.GetRequiredService<IMemoryCache>();

            CacheFactory.Instance.StaticCache.Add("OTP_user@example.com", "482913");

            Assert.Equal("482913", memoryCache.Get("OTP_user@example.com"));
        }
    }
}
