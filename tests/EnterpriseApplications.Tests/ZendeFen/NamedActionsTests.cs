/*
 * Requests each listed address through the in-memory test server and asserts only that routing
 * found an action. With no database an action may fail while it runs, but it must not answer 404.
 * The POST requests carry form fields so that model binding has input, and the GET requests carry
 * their query strings. The two addresses that have no action show that the 404 check can fail.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>
    /// The addresses that the site's pages, constants and mail links name, requested from the started site: with no
    /// database each action's request ends in the error page (500), where a missing action is routing's 404.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class NamedActionsTests : HostedSiteTests
    {
        public NamedActionsTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task TheNamedAddressesAnswerFromTheirActions()
        {
            Settings();
            // This marks the static data as already loaded, so requests use the settings set just
            // above.
            OBVATOStaticData.IsInitialized = true;
            // With AllowAutoRedirect off, a redirect shows up as its own 3xx status rather than
            // the target page's status, so only a routing 404 fails the check.
            var client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            var posts = new Dictionary<string, Dictionary<string, string>>
            {
                ["/Flight/Home/GetLocationList"] = new() { ["term"] = "Dub" },
                ["/Flight/Home/GetTopDestination"] = new() { ["LanguageId"] = "0", ["AirportCode"] = "DXB" },
                ["/Flight/Home/GetCouponList"] = new() { ["term"] = "A" },
                ["/Flight/Home/FetchSelectedUser"] = new() { ["UserId"] = "1" },
                ["/Home/Login"] = new() { ["UserName"] = "a", ["Password"] = "b" },
                ["/Flight/Home/SMSVerification"] = new() { ["PhoneNumber"] = "97150000000" },
                ["/Flight/Home/CheckforSMSVerication"] = new() { ["RandomDigit"] = "1" },
                ["/Flight/Home/ReservationProcessing_UCCF"] = new(),
                ["/Hotel/Home/GetRoomName"] = new() { ["term"] = "Deluxe" },
                ["/MeetGreet/Home/GetCouponList"] = new() { ["term"] = "A" },
            };
            var gets = new[]
            {
                "/Flight/Home/Reservation_Redirect_UCCF",
                "/Login/OneTimeForgetPasswordLink?Email=a@example.com&Key=k",
                "/cms/holidaypackages/getallpackagesbycategory?categoryId=0&typeId=1",
                "/cms/holidaypackages/getallpackagesbycategory1?category=beach&typeId=1",
                "/cms/holidaypackages/getallpackagesbydestination1?destination=dubai&typeId=1",
            };

            foreach (var post in posts)
            {
                var response = await client.PostAsync(post.Key, new FormUrlEncodedContent(post.Value));
                // The address is the assertion message, so a failure names the route that went
                // missing.
                Assert.True(404 != (int)response.StatusCode, post.Key);
            }
            foreach (var get in gets)
            {
                var response = await client.GetAsync(get);
                Assert.True(404 != (int)response.StatusCode, get);
            }
            // An address no action answers (README names it) is still routing's 404.
            Assert.Equal(404, (int)(await client.PostAsync("/Flight/Home/IsCouponCodeValid?CouponCode=A", null)).StatusCode);
            // The travellers steps' card payment start is no action.
            Assert.Equal(404, (int)(await client.PostAsync("/MeetGreet/Home/StartCardPayment?nettotal=0.01", null)).StatusCode);
        }
    }
}
