/*
 * Checks that the regional redirect's country look-up gives no redirect when the geolocation
 * service answers with only an IP address and no country code. The service's URL, its key and the
 * booking credentials are set from a local listener on the started site.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;
using ZendeFen.Classes;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The regional redirect's country look-up, against a geolocation service on a listener on 127.0.0.1, in the started site.</summary>
    [Collection("ZentaVik static state")]
    public class GeoLocationTests : HostedSiteTests
    {
        public GeoLocationTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void AnAnswerWithoutACountryCodeMeansNoRedirect()
        {
            using var service = new TestListener();
            _ = service.Answer(@"{""ip_address"":""10.1.2.3""}", "application/json");
            // An AES key and IV go into the shared configuration first, because the booking
            // password setting is stored encrypted with them. The finally block clears them again
            // for the other tests in the collection.
            var config = global::ZentaVik.ConfigurationAccessor.Configurations;
            (config["AppSettings:AES_Key"], config["AppSettings:AES_IV"]) = (new string('1', 64), new string('2', 32));
            Settings(("GeoLocation_API_Key", "g-1"), ("GeoLocation_API_URL", service.Url), ("Misc_IndianClientRedirectURL", "in.example.com"),
                ("Booking_Username", "agent"), ("Booking_Password", global::ZentaVik.Encryptions.Encrypt_AESString("pw")));

            try
            {
                Assert.False(GeoLocation.VerifyRequestRedirectionGEOLocation("www.example.com", "10.1.2.3", "IN"));
            }
            finally
            {
                (config["AppSettings:AES_Key"], config["AppSettings:AES_IV"]) = ("", "");
            }
        }
    }
}
