/*
 * Sends requests to the site with no database behind it, setting the static config list in each
 * test. A page that needs data must fall through to the error page. An API switched off through a
 * static config key must answer with its own status without needing any data.
 */
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json.Linq;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The site run with no SQL Server: the settings live in OBVATOStaticData.ObvatoConfig.</summary>
    [Collection("ZentaVik static state")]
    public class SiteWithoutDatabaseTests : HostedSiteTests
    {
        public SiteWithoutDatabaseTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task APageNeedingTheDatabaseEndsInTheErrorPage()
        {
            // An empty config list leaves nothing to serve the page from, so the request ends in
            // the error page. The test checks that page's heading in the body.
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            var client = factory.CreateClient();

            var response = await client.GetAsync("/Cms/AboutUs");

            Assert.Equal(500, (int)response.StatusCode);
            Assert.Contains("<h2>Index</h2>", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheInsuranceApiSwitchedOffAnswersStatus108()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "WebService_DisableInsuranceApi", Val = "1" } };
            OBVATOStaticData.IsInitialized = true; // the static data stands loaded: the settings above
            var client = factory.CreateClient();

            var response = await client.PostAsync("/api/InsuranceApi/GetCountryResidence", new FormUrlEncodedContent(new Dictionary<string, string> { { "LanguageId", "1" } }));

            // The disabled API still answers HTTP 200. The failure is reported in the body, as
            // IsSuccess false and StatusCode 108.
            response.EnsureSuccessStatusCode();
            JObject answer = JObject.Parse(await response.Content.ReadAsStringAsync());
            Assert.False((bool)answer["IsSuccess"]);
            Assert.Equal(108, (int)answer["StatusCode"]);
            Assert.Contains("InsuranceApi is disable", answer.ToString());
        }
    }
}
