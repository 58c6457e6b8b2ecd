/*
 * Posts a multipart visa upload to the visa bot API with an auth header that matches the
 * configured key, while a SqlServerListener answers the data layer with one passenger row. The
 * file is named .pdf but holds plain text, so the API must reply 400 with its validation message.
 */
using System.Net;
using System.Text;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The visa bot's upload of a passenger's visa file.</summary>
    [Collection("ZentaVik static state")]
    public class VisaBotTests : HostedSiteTests
    {
        public VisaBotTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task AnUploadThatIsNotThePassengersVisaIsAnsweredAsNotValidated()
        {
            var client = factory.CreateClient();
            Settings(("Visa_Apiauthkey", "key-1"));
            OBVATOStaticData.IsInitialized = true;
            // The listener's passenger has PaxId 5, the same value the form posts as PaxID, so the
            // lookup finds a passenger and the upload reaches the file-content check.
            using var sql = new SqlServerListener(new BookPaxDetails { PaxId = 5, TicketNo = "1761234567890" }).ForDataLayer();
            // The header value equals the Visa_Apiauthkey setting, so the key check passes and
            // only the file decides the answer.
            client.DefaultRequestHeaders.Add("APIAuthKey", "key-1");
            var form = new MultipartFormDataContent { { new StringContent("5"), "PaxID" }, { new StringContent("Visa"), "FileType" },
                { new ByteArrayContent(Encoding.ASCII.GetBytes("a letter, not the visa")), "file", "visa.pdf" } };

            var response = await client.PostAsync("/api/VisaBot/UploadVisaAttchment", form);

            // The refusal is a plain-text body with status 400, not a JSON object.
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("File content could not be validated", await response.Content.ReadAsStringAsync());
        }
    }
}
