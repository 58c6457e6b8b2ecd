/*
 * Calls the CMS API controller directly, with null for its three constructor arguments. It checks
 * that FetchActiveLanguages returns the listener's one published language as a JSON array string.
 */
using MELTAFEN.Models;
using Newtonsoft.Json.Linq;
using Xunit;
using ZendeFen.Controllers.Api;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The CMS web service's answers, against the rows a listener on 127.0.0.1 serves.</summary>
    [Collection("ZentaVik static state")]
    public class CmsApiTests
    {
        [Fact]
        public void FetchActiveLanguagesAnswersThePublishedLanguagesAsJson()
        {
            using var sql = new SqlServerListener(new Language { LanguageId = 1, Name = "English", Published = true, DisplayOrder = "1" }).ForDataLayer();

            var languages = JArray.Parse(new CmsApiController(null, null, null).FetchActiveLanguages());

            Assert.Equal("English", (string)Assert.Single(languages)["Name"]);
        }
    }
}
