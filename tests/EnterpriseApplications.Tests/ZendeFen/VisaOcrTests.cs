/*
 * Checks that the passport-image endpoint returns the inline image from a model answer even when a
 * text part comes before it. A local listener stands in for the model and sends back a fixed
 * candidates document. Settings point the site's base URL, model and key at that listener. A PNG
 * is then posted as a multipart form, authenticated by the APIAuthKey header.
 */
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json.Linq;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The visa OCR API's passport-image call, against a model on a listener on 127.0.0.1.</summary>
    [Collection("ZentaVik static state")]
    public class VisaOcrTests : HostedSiteTests
    {
        public VisaOcrTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task TheImageTheModelMakesIsHandedBackWhenItsTextPartComesFirst()
        {
            using var gemini = new TestListener();
            // In the only candidate, the text part comes before the inlineData part, so taking the
            // first part would give text and no image.
            _ = gemini.Answer(@"{""candidates"":[{""content"":{""parts"":[{""text"":""Here it is""},{""inlineData"":{""mimeType"":""image/png"",""data"":""AAEC""}}]}}]}", "application/json");
            // The API key sent in the header below must equal Visa_Apiauthkey. The listener URL is
            // given without its trailing slash.
            Settings(("Visa_Apiauthkey", "key-1"), ("Gemini_BaseUrl", gemini.Url.TrimEnd('/')), ("Gemini_ImageBG_AIModal", "model-1"), ("Gemini_ApiKey", "g-1"));
            // Set so the static data counts as already loaded.
            OBVATOStaticData.IsInitialized = true;
            var client = factory.CreateClient();
            client.DefaultRequestHeaders.Add("APIAuthKey", "key-1");
            var photo = new ByteArrayContent(new byte[] { 1, 2, 3 });
            photo.Headers.ContentType = new MediaTypeHeaderValue("image/png");

            // The file is sent under the form field name attachmentFile.
            var response = await client.PostAsync("/api/VisaOCR/GetPassportImageWithBgFromGemini", new MultipartFormDataContent { { photo, "attachmentFile", "passport.png" } });

            var answer = JObject.Parse(await response.Content.ReadAsStringAsync());
            // The base64 data and the MIME type must come back as they are, from the part after
            // the text.
            Assert.Equal("AAEC", (string)answer["imageBase64"]);
            Assert.Equal("image/png", (string)answer["mimeType"]);
        }
    }
}
