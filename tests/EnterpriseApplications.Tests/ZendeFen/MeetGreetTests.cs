/*
 * Drives the meet-and-greet area's HomeController directly on a started site's session. Each test
 * builds the controller over a session HttpContext from SessionContext, sets settings and static
 * portal data, and points supplier or database traffic at local listeners. The first test checks
 * the outgoing supplier request, then renders the results page from a list it places in the
 * session. The second searches twice to show that a coupon rule applies only when the coupon is
 * given. The third posts travellers and reads the payment parameters that the controller leaves in
 * the session.
 */
using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.MeetGreet;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using MeetGreetHome = ZendeFen.Areas.MeetGreet.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The meet-and-greet search, its results page and the travellers post on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class MeetGreetTests : HostedSiteTests
    {
        public MeetGreetTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task SearchAsksTheSupplierAndTheResultsPageShowsTheKeptOffers()
        {
            // The listener stands in for the supplier: Answer registers one canned JSON reply and
            // returns a task that completes with the request it received, which the test awaits
            // after the search.
            using var listener = new TestListener();
            var call = listener.Answer(@"[{""ProductCode"":""A1"",""ProductName"":""Arrival VIP"",""TotalBasePrice"":40.0}]");
            // Settings points the supplier URL at the listener, so Search's outgoing call lands
            // there instead of at a real supplier.
            Settings(("MeetGreet_URL", listener.Url), ("B2C_IsActive", "1"));
            using var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            // The route values name the area, controller and action, so view lookup can find the
            // Result view when the result executes; without them, lookup has no area or controller
            // folder to search.
            var action = new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "MeetGreet", ["controller"] = "Home", ["action"] = "Result" }), new ControllerActionDescriptor());
            var home = new MeetGreetHome { ControllerContext = new ControllerContext(action) };

            // With no database the search stops at the service-fee rules, after the supplier's answer.
            home.Search(new MeetGreet_Search_RQ { Airport = "DXB", Service = "IN", Origin = "London (LHR)", NumberOfAdult = 2 });

            // Waits up to ten seconds for the supplier call; the search sends it before it stops,
            // so a timeout here means no request was made.
            var request = await call.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("/Search", request.Path);
            // The origin text "London (LHR)" goes out as OriginCode LHR, so the code in
            // parentheses is taken out of the display text.
            Assert.Contains(@"""OriginCode"":""LHR""", request.Body);
            // The search stops before saving its results, so the test writes the list itself under
            // the key Result reads; the page shows this session list (price 42), not the
            // supplier's reply (price 40).
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_Result.ToString(), new List<MeetGreet_Search_Result> { new MeetGreet_Search_Result { ProductName = "Arrival VIP", NetPrice = 42m } });
            // A MemoryStream replaces the response body so the rendered view can be read back
            // after it is rewound to position 0.
            http.Response.Body = new MemoryStream();
            await home.Result().ExecuteResultAsync(action);
            http.Response.Body.Position = 0;
            Assert.Contains("Arrival VIP", new StreamReader(http.Response.Body).ReadToEnd());
        }

        [Fact]
        public void ACouponDiscountRuleTakesItsShareOffOnlyTheSearchThatGivesTheCoupon()
        {
            using var listener = new TestListener();
            // Two requests are answered with the same product at base price 40, one for each
            // search that Searched makes below.
            listener.Answer(2, (call, body) => @"[{""ProductCode"":""A1"",""ProductName"":""Arrival VIP"",""TotalBasePrice"":40.0,""OriginalTotalBasePrise"":40.0}]", "application/json");
            Settings(("MeetGreet_URL", listener.Url));
            // These portal settings are static and shared by the whole process, which is why each
            // test sets its own before calling the controller.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { LanguageId = 1, CityLangId = 1 } };
            // A public 10% discount for the coupon SAVE5 (id 4).
            using var sql = new SqlServerListener(new global::MELTAFEN.Models.CouponCodeMaster { CouponCodeId = 4, CouponCodeName = "SAVE5", Active = true },
                new global::MELTAFEN.Models.INS_MNG_ServiceRule { FilterRuleId = 1, ServiceType = "MeetGreet", ApplyTo = "Public", ApplyType = "ServiceFee", ApplyWay = "Percentage", ApplyOn = "Cost",
                    Amount = 10m, SFType = "AutoDiscount", CouponCode = "#4#", IsActive = true }).ForDataLayer();
            using var scope = factory.Services.CreateScope();
            // One controller and one session serve both searches, so the second search runs in the
            // same session as the first.
            var home = SessionContext.Controller<MeetGreetHome>(SessionContext.Start(scope.ServiceProvider), null);
            // Searched runs one search with the given coupon, asserts that it returns Success, and
            // reads the first result's TotalBasePrice back from the session list that the search
            // writes.
            decimal Searched(string coupon)
            {
                Assert.Equal("Success", home.Search(new MeetGreet_Search_RQ { Airport = "DXB", Service = "IN", Origin = "London (LHR)", NumberOfAdult = 1, CouponCode = coupon }));
                return STPSessionHelper.SessionHelper.GetObjectFromJson<List<MeetGreet_Search_Result>>(En_Session.MeetGreet_Search_Result.ToString())[0].TotalBasePrice;
            }

            // The session's first search, by a visitor, gives the coupon; the next one does not.
            Assert.Equal(36m, Searched("SAVE5"));
            // The rule is tied to coupon id 4 through CouponCode "#4#". With SAVE5, 10% of the
            // cost 40 is 4, which gives 36. Without a coupon the rule is skipped and the
            // supplier's 40 stands.
            Assert.Equal(40m, Searched(null));
        }

        [Fact]
        public void TravellersPostKeepsTheTravellersAndHandsACardPaymentToTheGateway()
        {
            Settings(("PaymentGateway_Provider", "telr:2"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new() { PG_Provider = "telr" } };
            using var scope = factory.Services.CreateScope();
            var home = SessionContext.Controller<MeetGreetHome>(SessionContext.Start(scope.ServiceProvider), null);
            // The search state that the travellers post builds on: SearchId 7 and the selected net
            // total 42, which reappears as nettotal in the payment parameters.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), new MeetGreet_Search_RQ { SearchId = 7, Selected_NetTotal = 42m });
            var travellers = new PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard, Email = "a@example.com", PassengerDetails = new List<PassengerDetails> { new PassengerDetails { FirstName = "Ann", SurName = "Lee" } } };

            // The travellers page's fields for them (_TravellersPaxDetails): no gateway field, so the portal's PG_Provider takes the payment.
            var answer = (JsonResult)home.Travellers(travellers, new FormCollection(new Dictionary<string, StringValues> { ["PassengerDetails[0].FirstName"] = "Ann", ["PassengerDetails[0].SurName"] = "Lee", ["Email"] = "a@example.com", ["PaymentType"] = "CreditCard" }));

            // A card payment is answered with JSON whose UrlRedirect sends the browser to the
            // gateway service; JObject.FromObject reads that value without needing its concrete
            // type.
            Assert.Equal("/PaymentGateway/Service", JObject.FromObject(answer.Value)["UrlRedirect"]?.ToString());
            // pg_parameters is the session key that PaymentGatewayController.Service reads in the
            // payment tests, so this dictionary is the hand-off between the two controllers.
            var pg = STPSessionHelper.SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters");
            Assert.Equal("telr", pg["paymentgatewayname"]);
            // Values come back from the session's JSON typed only as object, so nettotal is
            // converted before it is compared with the decimal 42 that was put in.
            Assert.Equal(42m, Convert.ToDecimal(pg["nettotal"]));
            // The posted travellers are also kept in the session under PAX_INFO, with the name as
            // posted.
            Assert.Equal("Ann", STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PAX_INFO.ToString()).PassengerDetails[0].FirstName);
        }
    }
}
