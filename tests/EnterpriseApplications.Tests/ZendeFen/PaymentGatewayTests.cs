using System.Net;
using System.Net.Sockets;
using System.Text;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using TalviNex;
using TalviNex.Classes;
using Xunit;
using ZendeFen.Controllers;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The payment hand-off of a hotel booking (pg_parameters in the session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class PaymentGatewayTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public PaymentGatewayTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        private PaymentGatewayController Controller(string gateway, string query = "")
        {
            var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Request.Scheme = "http";
            http.Request.Host = new HostString("localhost");
            http.Request.Path = "/PaymentGateway/Service";
            http.Request.QueryString = new QueryString(query);
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            STPSessionHelper.SessionHelper.SetObjectAsJson("currentpaymentgateway", new PaymentGateway { PaymentGatewayName = gateway });
            STPSessionHelper.SessionHelper.SetObjectAsJson("pg_parameters", new Dictionary<string, object>
            {
                { "paymentgatewayname", gateway }, { "nettotal", 12.5m }, { "servicefees", 0 }, { "en_stp_module", En_STP_Module.Hotel },
                { "redirecturl", "/PaymentGateway/ConfirmationWaiting" }, { "cartid", "42" }, { "Email", "guest@example.com" }
            });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), new global::TalviNex.Hotel.PassengerDetailsRequest { Email = "guest@example.com", PassengerDetails = new List<global::TalviNex.Hotel.PassengerDetails> { new() { FirstName = "Sara", SurName = "Ali" } } });
            return new PaymentGatewayController { ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(), new ControllerActionDescriptor())) };
        }

        [Theory]
        [InlineData("benefit")]
        [InlineData("knet")]
        [InlineData("telr")]
        [InlineData("hyperpay")]
        public async Task ServiceHandsTheBookingToTheGatewayAndSendsTheCustomerToItsPage(string gateway)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string gatewayUrl = $"http://127.0.0.1:{port}/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(gatewayUrl);
            listener.Start();
            var call = listener.GetContextAsync().ContinueWith(async t =>
            {
                HttpListenerContext c = t.Result;
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                string reply = c.Request.Url.AbsolutePath == "/PaymentInit"
                    ? $"<reply><RESPONSE TYPE=\"SUCCESS\"><paymentid>700123</paymentid><paymentpage>{gatewayUrl}pay?id=700123</paymentpage></RESPONSE></reply>"
                    : $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{gatewayUrl}pay?o=R1\"}},\"result\":{{\"code\":\"000.200.100\"}},\"id\":\"C1\"}}";
                await c.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(reply));
                c.Response.Close();
                return body;
            }).Unwrap();
            // BenefitBL's resource folder, where it looks under the content root.
            string resources = global::ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot/Uploads/BenefitResource/Test/";
            string created = resources;
            while (!Directory.Exists(Path.GetDirectoryName(created.TrimEnd('/')))) created = Path.GetDirectoryName(created.TrimEnd('/'));
            Directory.CreateDirectory(resources);
            File.WriteAllText(resources + "PaymentInit.xml", $"<TRANSACTION NAME=\"PaymentInit\" VERSION=\"1\" METHOD=\"POST\"><REQUEST ACTION=\"{gatewayUrl}PaymentInit\">"
                + "<FIELD ID=\"id\" REFID=\"TerminalAlias\" REQUIRED=\"true\"/><FIELD ID=\"amt\" REQUIRED=\"true\"/><FIELD ID=\"udf1\"/></REQUEST>"
                + "<RESPONSE TYPE=\"SUCCESS\"><FIELD ID=\"paymentid\" REFID=\"PAYMENTID\"/><FIELD ID=\"paymentpage\" REFID=\"PAYMENTPAGE\"/></RESPONSE></TRANSACTION>");
            SabreStaticData.SABRE_LOGINDETAILS ??= new WS_Details();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { Address1 = "Road 1", CityName = "Manama", CountryCode = "BH", ZipCode = "100" } };
            OBVATOStaticData.ObvatoConfig = new List<Config>
            {
                new Config { KeyName = "Benefit_IsTest", Val = "1" }, new Config { KeyName = "Benefit_Alias", Val = "benefit01" },
                new Config { KeyName = "Knet_PaymentApiUrl", Val = gatewayUrl + "pay?param=paymentInit" }, new Config { KeyName = "Knet_TerminalResourceKey", Val = "0123456789abcdef" },
                new Config { KeyName = "Telr_URL", Val = gatewayUrl + "order.json" }, new Config { KeyName = "Telr_StoreId", Val = "1" }, new Config { KeyName = "Currency_DecimalDigit_Format", Val = "0.000" },
                new Config { KeyName = "Hyperpay_URL", Val = gatewayUrl + "checkouts" },
            };
            try
            {
                ActionResult page = Controller(gateway).Service();
                if (gateway == "hyperpay")
                {
                    Assert.Equal("HyperPay", Assert.IsType<ViewResult>(page).ViewName);
                    Assert.Contains("customer.email=guest%40example.com", await call);
                    return;
                }
                var result = Assert.IsType<RedirectResult>(page);

                Assert.StartsWith(gatewayUrl + "pay?", result.Url);
                if (gateway == "benefit") Assert.Equal("id=benefit01&amt=12.500&udf1=42", await call);
                if (gateway == "telr") Assert.Contains("\"cartid\":\"42\"", await call);
            }
            finally
            {
                Directory.Delete(created, true);
            }
        }

        [Theory]
        [InlineData("CAPTURED", "ConfirmationWaiting")]
        [InlineData("NOT CAPTURED", "Travellers")]
        public void TheGatewaysReturnGoesOnToTheConfirmationOrBackToTheTravellers(string result, string action)
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            var controller = Controller("benefit", $"?PaymentID=700123&Result={Uri.EscapeDataString(result)}&UDF1=42&Ref=9&TrackID=5");
            controller.HttpContext.Session.SetString("BenefitTrackId", "700123#/PaymentGateway/ConfirmationWaiting#42");

            var redirect = Assert.IsType<RedirectToActionResult>(controller.ConfirmationWaiting());

            Assert.Equal((action, "Home", "Hotel"), (redirect.ActionName, redirect.ControllerName, (string)redirect.RouteValues["area"]));
        }
    }
}
