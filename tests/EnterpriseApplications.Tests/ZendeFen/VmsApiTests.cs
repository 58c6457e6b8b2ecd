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
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Visa_Apiauthkey", Val = "key-1" } };
            OBVATOStaticData.IsInitialized = true;
            var client = factory.CreateClient();
            client.DefaultRequestHeaders.Add("APIAuthKey", "key-2");

            var response = await client.PostAsync("/api/VMS/GetVisaStatusMasterList", null);

            response.EnsureSuccessStatusCode();
            JObject message = (JObject)JObject.Parse(await response.Content.ReadAsStringAsync())["Message"];
            Assert.Equal(401, (int)message["StatusCode"]);
            Assert.Equal("Invalid authentication key.", (string)message["Message"]);
        }
    }
}
