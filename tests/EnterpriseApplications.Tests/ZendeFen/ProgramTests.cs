using CacheManager;
using Microsoft.AspNetCore.Mvc.Testing;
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
            factory.CreateClient();
            var cache = CacheFactory.Instance.StaticCache;

            cache.Add("OTP_user@example.com", "482913");
            Assert.Equal("482913", CacheFactory.Instance.StaticCache.Get("OTP_user@example.com"));

            CacheFactory.Instance.StaticCache.Remove("OTP_user@example.com");
            Assert.Null(CacheFactory.Instance.StaticCache.Get("OTP_user@example.com"));
        }
    }
}
