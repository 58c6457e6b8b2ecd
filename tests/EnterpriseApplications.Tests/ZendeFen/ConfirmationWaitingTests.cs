using EnterpriseApplications.Tests.ZentaVik;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using TalviNex;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using SessionHelper = STPSessionHelper.SessionHelper;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The insurance, visa and meet-and-greet bookings from the payment return (ConfirmationWaiting) on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class ConfirmationWaitingTests : HostedSiteTests
    {
        public ConfirmationWaitingTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        private T Controller<T>(string area, out ActionContext action) where T : Controller, new()
        {
            var http = SessionContext.Start(factory.Services.CreateScope().ServiceProvider);
            http.Response.Body = new MemoryStream();
            var values = new Dictionary<string, string> { { "area", area }, { "controller", "Home" }, { "action", "ConfirmationWaiting" } };
            var route = new RouteData();
            foreach (var v in values) route.Values[v.Key] = v.Value;
            action = new ActionContext(http, route, new ControllerActionDescriptor { RouteValues = values });
            return new T { ControllerContext = new ControllerContext(action) };
        }

        [Fact]
        public async Task InsuranceIssuesThePolicyAtTheFirstActiveInsurerForTheSearchThePagesKept()
        {
            using var insurer = new TestListener();
            var call = insurer.Answer("{}", "application/json");
            Settings(("AXA_IsActive", "1"), ("AIG_IsActive", "1"), ("AXA_URL", insurer.Url + "axa"), ("AIG_URL", insurer.Url + "aig"));
            var home = Controller<global::ZendeFen.Areas.Insurance.Controllers.HomeController>("Insurance", out _);
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new global::TalviNex.Insurance.Ins_Search_RQ { SearchId = 31 });

            var page = Assert.IsType<ViewResult>(home.ConfirmationWaiting());

            var request = await call.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("/axa/IssuePolicy", request.Path);
            Assert.Contains("\"SearchId\":31", request.Body);
            Assert.Equal("Confirmation/LORRADEX/Confirmation", page.ViewName);
        }

        [Fact]
        public async Task AVisasSuccessfulReturnWaitsOnThePageThatBooksIt()
        {
            Settings();
            var home = Controller<global::ZendeFen.Areas.Visa.Controllers.HomeController>("Visa", out var action);
            SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), new global::TalviNex.Visa.Visa_Search_RQ { SearchId = 5 });
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), new global::TalviNex.Visa.PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard });
            home.TempData["PaymentSuccess"] = true;

            await home.ConfirmationWaiting().ExecuteResultAsync(action);
            action.HttpContext.Response.Body.Position = 0;
            string html = new StreamReader(action.HttpContext.Response.Body).ReadToEnd();

            Assert.Contains("$.post(\"/Visa/Home/ConfirmationProcessing\", { PaymentSuccess: 'True', paymentType: 'CreditCard' }", html);
            Assert.Contains("window.location = \"/Visa/Home/Confirmation\"", html);
            // The page's post books the visa (VisaServiceBL.InsertBooking) up to SQL Server, which is not here.
            Assert.StartsWith("A network-related", home.ConfirmationProcessing("True", "CreditCard"));
        }

        [Fact]
        public async Task AChosenMeetGreetOfferIsPaidAtItsTotalAndConfirmedAtTheSupplier()
        {
            using var supplier = new TestListener();
            var call = supplier.Answer("{\"BookingReferenceId\":\"MG7\",\"ConfirmStatus\":true}", "application/json");
            Settings(("MeetGreet_URL", supplier.Url), ("PaymentGateway_Provider", "telr:2"));
            var home = Controller<global::ZendeFen.Areas.MeetGreet.Controllers.HomeController>("MeetGreet", out _);
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), new global::TalviNex.MeetGreet.MeetGreet_Search_RQ { SearchId = 7, Origin = "London, LHR" });
            SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_Result.ToString(), new List<global::TalviNex.MeetGreet.MeetGreet_Search_Result>
            {
                new() { ProductCode = "A1", ProductName = "Arrival VIP", OriginalTotalBasePrise = 40m, TotalBasePrice = 44m, ServiceFee = 4m },
                new() { ProductCode = "B2", ProductName = "Departure", TotalBasePrice = 30m }
            });

            Assert.Equal("Travellers", Assert.IsType<RedirectToActionResult>(home.SelectProduct("A1")).ActionName);
            var travellers = new global::TalviNex.MeetGreet.PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard, Email = "a@example.com", PassengerDetails = new() { new() { FirstName = "Ann" } } };
            home.Travellers(travellers, new FormCollection(new Dictionary<string, StringValues> { ["hdfCurrentPaymentGateWay"] = "Telr" }));
            Assert.Equal(44m, Convert.ToDecimal(SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters")["nettotal"]));

            Assert.IsType<ViewResult>(home.ConfirmationWaiting());

            var request = await call.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("/ConfirmBooking", request.Path);
            Assert.Contains("\"ProductCode\":\"A1\"", request.Body);
            Assert.DoesNotContain("\"B2\"", request.Body);
        }
    }
}
