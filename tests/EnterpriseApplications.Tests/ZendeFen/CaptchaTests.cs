/*
 * Checks the captcha controller both through the test host and directly. Show must answer a PNG. A
 * code whose salted SHA-256 hash is in the session must be accepted only on an exact match, case
 * included. A validation with no earlier Show must be refused. The host is not started for this
 * class (start: false).
 */
using System.Reflection;
using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using ZendeFen.Controllers;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class CaptchaTests : HostedSiteTests
    {
        public CaptchaTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task ShowDrawsAPngImage()
        {
            var client = factory.CreateClient();
            var response = await client.GetAsync("/Captcha/Show");

            response.EnsureSuccessStatusCode();
            Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
            var bytes = await response.Content.ReadAsByteArrayAsync();
            // The first four bytes are the start of the PNG file signature, so the body is checked
            // as well as the content type.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, bytes.Take(4).ToArray());
        }

        [Fact]
        public void TheShownCodeIsAcceptedAndAnotherRefused()
        {
            var http = SessionContext.Start();
            http.Request.Path = "/Captcha/Show";
            var controller = new CaptchaController { ControllerContext = new ControllerContext { HttpContext = http } };

            controller.Show();
            // The code is drawn only in the picture: the stored hash is swapped for that of a known code
            // under the key Show used, hashed as Show hashes.
            string key = Assert.Single(http.Session.Keys);
            // GetSalt and ComputeSha256Hash are private static methods reached by reflection.
            // Renaming them or making them instance methods breaks this test at run time, not at
            // compile time.
            string salt = (string)typeof(CaptchaController).GetMethod("GetSalt", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            http.Session.SetString(key, (string)typeof(CaptchaController).GetMethod("ComputeSha256Hash", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "Ab3Cd4Ef" + salt }));

            // ValidateCaptcha answers true for the matching code and an empty string otherwise.
            // The refused code differs only in the case of its last letter.
            Assert.Equal(true, controller.ValidateCaptcha("Ab3Cd4Ef").Value);
            Assert.Equal("", controller.ValidateCaptcha("Ab3Cd4EF").Value);
        }

        [Fact]
        public async Task AnAnswerWithoutAShownImageIsRefused()
        {
            var client = factory.CreateClient();
            var response = await client.GetAsync("/Captcha/ValidateCaptcha?CaptchaValue=ABCD1234");

            response.EnsureSuccessStatusCode();
            // With no session key from Show, the answer is an empty string, which JSON writes as
            // two quotes.
            Assert.Equal("\"\"", await response.Content.ReadAsStringAsync());
        }
    }
}
