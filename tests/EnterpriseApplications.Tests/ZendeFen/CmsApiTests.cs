/*
 * Calls the CMS API controller and the CMS blog controller directly, without a hosted site, while
 * a SqlServerListener serves fixed rows to the data layer. One test checks the JSON answered, the
 * other the parameters of the SQL sent.
 */
using System.Text.RegularExpressions;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Newtonsoft.Json.Linq;
using Xunit;
using ZendeFen.Areas.Cms.Controllers;
using ZendeFen.Controllers.Api;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The CMS web service's answers and the blog page, against the rows a listener on 127.0.0.1 serves.</summary>
    [Collection("ZentaVik static state")]
    public class CmsApiTests
    {
        [Fact]
        public void FetchActiveLanguagesAnswersThePublishedLanguagesAsJson()
        {
            using var sql = new SqlServerListener(new Language { LanguageId = 1, Name = "English", Published = true, DisplayOrder = "1" }).ForDataLayer();

            // The controller is built with null for all three constructor arguments, and the
            // answer is a JSON array string.
            var languages = JArray.Parse(new CmsApiController(null, null, null).FetchActiveLanguages());

            Assert.Equal("English", (string)Assert.Single(languages)["Name"]);
        }

        [Fact]
        public void ABlogPostsPageShowsTheGalleryOfThatPost()
        {
            using var sql = new SqlServerListener(new Vw_Blog { BlogId = 7, KeyName = "spring-in-dubai", LanguageId = 1 }).ForDataLayer();

            SessionContext.Controller<BlogsController>(SessionContext.Start(), "Cms").BlogDetail("spring-in-dubai");

            var gallery = sql.Calls.First(c => c.Sql.Contains("[Cms_Gallery]"));
            // The regex finds which parameter is bound to ImageTypeId in the gallery query. Its
            // value must be 7, the post's BlogId.
            Assert.Equal(7, gallery.Values[Regex.Match(gallery.Sql, @"\[ImageTypeId\] = @(\w+)").Groups[1].Value]);
        }
    }
}
