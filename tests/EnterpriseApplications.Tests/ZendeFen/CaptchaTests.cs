using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class CaptchaTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public CaptchaTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public async Task ShowDrawsAPngImage()
        {
            var client = factory.CreateClient();
            var response = await client.GetAsync("/Captcha/Show");

            response.EnsureSuccessStatusCode();
            Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
            var bytes = await response.Content.ReadAsByteArrayAsync();
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, bytes.Take(4).ToArray());
        }

        [Fact]
        public async Task AnAnswerWithoutAShownImageIsRefused()
        {
            var client = factory.CreateClient();
            var response = await client.GetAsync("/Captcha/ValidateCaptcha?CaptchaValue=ABCD1234");

            response.EnsureSuccessStatusCode();
            Assert.Equal("\"\"", await response.Content.ReadAsStringAsync());
        }
    }
}
