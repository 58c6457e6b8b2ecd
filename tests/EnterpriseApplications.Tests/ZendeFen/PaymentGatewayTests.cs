/*
 * Tests the hotel payment hand-off in PaymentGatewayController and the card receipt route. A
 * helper builds the controller on a fresh session holding the current gateway, the pg_parameters
 * dictionary, and the hotel's guest and search, so Service can build each gateway's request from
 * session data alone. One theory runs Service for seven gateway names against a single local
 * listener that answers both XML and JSON requests, then checks the redirect or view and the
 * request body. A second theory feeds a gateway's return query to ConfirmationWaiting. The last
 * requests the receipt page over HTTP and checks the order lookup the site makes.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.Classes;
using Xunit;
using ZendeFen.Controllers;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The payment hand-off of a hotel booking (pg_parameters in the session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class PaymentGatewayTests : HostedSiteTests
    {
        public PaymentGatewayTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// Controller prepares one request and session for a gateway name; the optional query
        /// string lets ConfirmationWaiting read a gateway's return parameters from the request.
        /// </summary>
        private PaymentGatewayController Controller(string gateway, string query = "")
        {
            var scope = factory.Services.CreateScope();
            var http = SessionContext.Start(scope.ServiceProvider);
            // A scheme and host are set so any absolute URL built from the current request has
            // them.
            http.Request.Scheme = "http";
            http.Request.Host = new HostString("localhost");
            http.Request.Path = "/PaymentGateway/Service";
            http.Request.QueryString = new QueryString(query);
            STPSessionHelper.SessionHelper.SetObjectAsJson("currentpaymentgateway", new PaymentGateway { PaymentGatewayName = gateway });
            // These are the hand-off values that Service reads: net total 12.5 with no service
            // fee, module Hotel, a return path and cart id 42.
            STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", new Dictionary<string, object>
            {
                { "paymentgatewayname", gateway }, { "nettotal", 12.5m }, { "servicefees", 0 }, { "en_stp_module", En_STP_Module.Hotel },
                { "redirecturl", "/PaymentGateway/ConfirmationWaiting" }, { "cartid", "42" }, { "Email", "guest@example.com" }
            });
            // The lead guest's e-mail, phone and name, which the gateways that send customer
            // details read from the session.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), new global::TalviNex.Hotel.PassengerDetailsRequest { Email = "guest@example.com", Phone_PhoneNumber = "33445566", CountyISd_Code = "973", PassengerDetails = new List<global::TalviNex.Hotel.PassengerDetails> { new() { FirstName = "Sara", SurName = "Ali" } } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.hotelSearch.ToString(), new global::TalviNex.Hotel.Hotel_Search_RQ { HotelName = "Palm" });
            return SessionContext.Controller<PaymentGatewayController>(http, null);
        }

        [Theory]
        [InlineData("benefit")]
        [InlineData("knet")]
        [InlineData("telr")]
        [InlineData("hyperpay")]
        [InlineData("ngenius")]
        [InlineData("tabby")]
        [InlineData("ottu")]
        public async Task ServiceHandsTheBookingToTheGatewayAndSendsTheCustomerToItsPage(string gateway)
        {
            using var listener = new TestListener();
            // Every gateway setting below is built on this address, and each canned reply points
            // back at it with a pay? path. Requests to /PaymentInit get an XML SUCCESS reply;
            // every other request gets one JSON object holding the fields that the JSON gateways
            // read.
            string gatewayUrl = listener.Url;
            // NGenius takes a token before the order; Tabby opens one checkout session.
            var calls = listener.Answer(gateway == "ngenius" ? 2 : 1, (c, body) => c.Request.Url.AbsolutePath == "/PaymentInit"
                ? $"<reply><RESPONSE TYPE=\"SUCCESS\"><paymentid>700123</paymentid><paymentpage>{gatewayUrl}pay?id=700123</paymentpage></RESPONSE></reply>"
                : $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{gatewayUrl}pay?o=R1\"}},\"result\":{{\"code\":\"000.200.100\"}},\"id\":\"C1\",\"access_token\":\"T1\","
                    + $"\"_links\":{{\"payment\":{{\"href\":\"{gatewayUrl}pay?n=1\"}}}},\"reference\":\"N1\",\"checkout_url\":\"{gatewayUrl}pay?u=1\","
                    + $"\"configuration\":{{\"available_products\":{{\"installments\":[{{\"web_url\":\"{gatewayUrl}pay?t=1\"}}]}}}}}}");
            // calls completes when the expected number of requests has arrived (two where a token
            // is fetched first, one otherwise); call keeps the last one, the order or checkout
            // request whose body the asserts inspect.
            var call = calls.ContinueWith(t => t.Result[^1]);
            // BenefitBL's resource folder, where it looks under the content root.
            string resources = global::ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot/Uploads/BenefitResource/Test/";
            // When the folder is missing, created climbs to its topmost missing ancestor. For
            // example, if only wwwroot exists, the loop stops at wwwroot/Uploads, so the finally
            // block removes what CreateDirectory adds.
            string created = resources;
            while (!Directory.Exists(Path.GetDirectoryName(created.TrimEnd('/')))) created = Path.GetDirectoryName(created.TrimEnd('/'));
            Directory.CreateDirectory(resources);
            // The resource file posts the init request to the listener's /PaymentInit with the
            // fields id (from TerminalAlias), amt and udf1, in that order, and maps paymentid and
            // paymentpage from the SUCCESS reply.
            File.WriteAllText(resources + "PaymentInit.xml", $"<TRANSACTION NAME=\"PaymentInit\" VERSION=\"1\" METHOD=\"POST\"><REQUEST ACTION=\"{gatewayUrl}PaymentInit\">"
                + "<FIELD ID=\"id\" REFID=\"TerminalAlias\" REQUIRED=\"true\"/><FIELD ID=\"amt\" REQUIRED=\"true\"/><FIELD ID=\"udf1\"/></REQUEST>"
                + "<RESPONSE TYPE=\"SUCCESS\"><FIELD ID=\"paymentid\" REFID=\"PAYMENTID\"/><FIELD ID=\"paymentpage\" REFID=\"PAYMENTPAGE\"/></RESPONSE></TRANSACTION>");
            // ??= keeps any login details already set by another test and only fills in an empty
            // object when there are none.
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, Address1 = "Road 1", CityName = "Manama", CountryCode = "BH", ZipCode = "100" } };
            // Each gateway's endpoint points at the listener. The decimal digit format 0.000 makes
            // the net total 12.5 go out as 12.500.
            Settings(("Benefit_IsTest", "1"), ("Benefit_Alias", "benefit01"), ("Knet_PaymentApiUrl", gatewayUrl + "pay?param=paymentInit"), ("Knet_TerminalResourceKey", "0123456789abcdef"),
                ("Telr_URL", gatewayUrl + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.000"), ("Hyperpay_URL", gatewayUrl + "checkouts"),
                ("NGenius_TokenURL", gatewayUrl + "token"), ("NGenius_OrderURL", gatewayUrl + "outlets"), ("Tabby_URL", gatewayUrl.TrimEnd('/')), ("Ottu_URL", gatewayUrl.TrimEnd('/')), ("Ottu_IsNewVersion", "1"));
            try
            {
                // Service reads the current gateway and pg_parameters from the session, then
                // returns either a redirect to the gateway's page or, for one gateway, a view of
                // the site's own.
                ActionResult page = Controller(gateway).Service();
                if (gateway == "hyperpay")
                {
                    // This gateway gets a named view of the site instead of a redirect; its
                    // checkout request still carries the guest e-mail, form-encoded with @ as %40.
                    Assert.Equal("HyperPay", Assert.IsType<ViewResult>(page).ViewName);
                    Assert.Contains("customer.email=guest%40example.com", (await call).Body);
                    return;
                }
                // Every other gateway answers with a redirect to the payment page URL taken from
                // the listener's reply.
                var result = Assert.IsType<RedirectResult>(page);

                Assert.StartsWith(gatewayUrl + "pay?", result.Url);
                // The body follows the resource file's field order: the alias, the total in three
                // decimals, and cart id 42 in udf1.
                if (gateway == "benefit") Assert.Equal("id=benefit01&amt=12.500&udf1=42", (await call).Body);
                // The order JSON carries the cart id from pg_parameters as a string.
                if (gateway == "telr") Assert.Contains("\"cartid\":\"42\"", (await call).Body);
                // The hotel's lead guest (guestBookingModel): e-mail and name at NGenius, phone too at Tabby and Ottu.
                if (gateway == "ngenius") Assert.Contains("\"emailAddress\":\"guest@example.com\"", (await call).Body);
                if (gateway == "tabby" || gateway == "ottu") Assert.Contains("33445566", (await call).Body);
                if (gateway == "ngenius" || gateway == "tabby" || gateway == "ottu") Assert.Contains("Sara", (await call).Body);
            }
            finally
            {
                // Removes the folders the test created, even when an assertion fails or Service
                // throws.
                Directory.Delete(created, true);
            }
        }

        [Theory]
        [InlineData("CAPTURED", "ConfirmationWaiting")]
        [InlineData("NOT CAPTURED", "Guests")]
        public void TheGatewaysReturnGoesOnToTheConfirmationOrBackToTheGuests(string result, string action)
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // The query imitates a gateway's return: PaymentID 700123 matches the first part of
            // the session's track value, and Result decides where the customer goes next.
            var controller = Controller("benefit", $"?PaymentID=700123&Result={Uri.EscapeDataString(result)}&UDF1=42&Ref=9&TrackID=5");
            // The track value joins the payment id, the return path and the cart id with '#'.
            controller.HttpContext.Session.SetString("BenefitTrackId", "700123#/PaymentGateway/ConfirmationWaiting#42");

            var redirect = Assert.IsType<RedirectToActionResult>(controller.ConfirmationWaiting());

            // CAPTURED goes on to ConfirmationWaiting and NOT CAPTURED goes back to Guests, both
            // in the Hotel area's Home controller.
            Assert.Equal((action, "Home", "Hotel"), (redirect.ActionName, redirect.ControllerName, (string)redirect.RouteValues["area"]));
        }

        [Theory]
        [InlineData("SUCCESS", "CAPTURED", "Receipt")]
        [InlineData("FAILURE", "FAILED", "Error")]
        public async Task CredimaxsReceiptShowsThePaymentAsTheOrderTheGatewayGivesBack(string orderResult, string orderStatus, string page)
        {
            // This listener stands in for the database, which the receipt request's data layer
            // reaches.
            using var sql = new SqlServerListener().ForDataLayer();
            using var gateway = new TestListener();
            // The gateway listener returns the order with this case's result and status; the page
            // has to follow this reply, not the result=SUCCESS in the return URL.
            var call = gateway.Answer($"{{\"id\":\"A1\",\"amount\":12.5,\"result\":\"{orderResult}\",\"status\":\"{orderStatus}\",\"transaction\":[{{\"transaction\":{{\"id\":\"1\",\"receipt\":\"R1\"}}}}]}}");
            OBVATOStaticData.IsInitialized = true;
            Settings(("Credimax_GatewayUrl", gateway.Url), ("Credimax_Version", "61"), ("Credimax_MerchantId", "M1"));

            // the checkout page's return names the payment a success either way
            var receipt = await factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false }).GetAsync("/Credimax/Receipt?orderId=A1&result=SUCCESS&sessionId=S1");

            // The heading reads Receipt for a captured order and Error for a failed one, although
            // the query gives SUCCESS both times.
            Assert.Contains($"<h2>{page}</h2>", await receipt.Content.ReadAsStringAsync());
            var asked = await call;
            // The site looks the order up with a GET on the REST path built from version 61,
            // merchant M1 and order A1.
            Assert.Equal(("GET", "/api/rest/version/61/merchant/M1/order/A1"), (asked.Request.HttpMethod, asked.Path));
        }
    }
}
