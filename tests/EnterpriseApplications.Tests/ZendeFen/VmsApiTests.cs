/*
 * Covers two refusals of the visa-management API. In the first, a request with a mismatched
 * APIAuthKey still gets an HTTP success status, and the 401 and its reason come inside a Message
 * object in the body. In the second, a correctly authenticated upload of a PDF that is not an
 * e-visa gets a 400 with "File verification failed". The site's two connection strings point at a
 * seeded SQL Server listener for that case. Each test sets the static config and the initialized
 * flag itself.
 */
using System.Net.Http.Headers;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json.Linq;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The visa-management API refuses a caller whose APIAuthKey is not Visa_Apiauthkey.</summary>
    [Collection("ZentaVik static state")]
    public class VmsApiTests : HostedSiteTests
    {
        public VmsApiTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task AWrongAuthKeyIsRefused()
        {
            // The whole config list is replaced, so Visa_Apiauthkey is the only key the site sees.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Visa_Apiauthkey", Val = "key-1" } };
            OBVATOStaticData.IsInitialized = true;
            var client = factory.CreateClient();
            client.DefaultRequestHeaders.Add("APIAuthKey", "key-2");

            var response = await client.PostAsync("/api/VMS/GetVisaStatusMasterList", null);

            // The refusal arrives with a success status, so this line only proves the status was
            // not an HTTP error.
            response.EnsureSuccessStatusCode();
            // The 401 is inside the body, as Message.StatusCode, not in the HTTP status.
            JObject message = (JObject)JObject.Parse(await response.Content.ReadAsStringAsync())["Message"];
            Assert.Equal(401, (int)message["StatusCode"]);
            Assert.Equal("Invalid authentication key.", (string)message["Message"]);
        }

        [Fact]
        public async Task AnUploadedVisaThatIsNotAnEVisaIsRefused()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Visa_Apiauthkey", Val = "key-1" } };
            OBVATOStaticData.IsInitialized = true;
            // The listener holds a passenger row whose TicketNo is made from the form's file and
            // passport numbers, so the upload has a passenger to belong to.
            using var sql = new SqlServerListener(new BookPaxDetails { PaxId = 4, TicketNo = "vf1_p1" }).ForDataLayer();
            // Both connection strings are overridden so that any database access by the site goes
            // to the listener.
            using var site = factory.WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:OBVATOEntities", sql.ConnectionString).UseSetting("ConnectionStrings:ApplicationServices", sql.ConnectionString));
            var client = site.CreateClient();
            client.DefaultRequestHeaders.Add("APIAuthKey", "key-1");
            // The content is plain ASCII text labelled as a PDF, so it is not an e-visa.
            var file = new ByteArrayContent(System.Text.Encoding.ASCII.GetBytes("a scanned letter"));
            file.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
            var form = new MultipartFormDataContent { { new StringContent("VF1"), "VisaFileNo" }, { new StringContent("P1"), "PassPortNo" }, { file, "file", "visa.pdf" } };

            var response = await client.PostAsync("/api/VMS/UploadVisaAttchment", form);

            // This refusal, unlike the wrong key, comes as a real HTTP 400.
            Assert.Equal(400, (int)response.StatusCode);
            Assert.Equal("File verification failed", (string)JObject.Parse(await response.Content.ReadAsStringAsync())["Message"]);
        }
    }
}
