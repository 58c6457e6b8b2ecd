using System.IO;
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
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.MeetGreet;
using Xunit;
using MeetGreetHome = ZendeFen.Areas.MeetGreet.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The meet-and-greet search, its results page and the travellers post on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class MeetGreetTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public MeetGreetTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        [Fact]
        public async Task SearchAsksTheSupplierAndTheResultsPageShowsTheKeptOffers()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var call = Task.Run(async () =>
            {
                HttpListenerContext c = await listener.GetContextAsync();
                string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                await c.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(@"[{""ProductCode"":""A1"",""ProductName"":""Arrival VIP"",""TotalBasePrice"":40.0}]"));
                c.Response.Close();
                return (c.Request.Url.AbsolutePath, body);
            });
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "MeetGreet_URL", Val = $"http://127.0.0.1:{port}/" }, new Config { KeyName = "B2C_IsActive", Val = "1" } };
            using var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            var action = new ActionContext(http, new RouteData(new RouteValueDictionary { ["area"] = "MeetGreet", ["controller"] = "Home", ["action"] = "Result" }), new ControllerActionDescriptor());
            var home = new MeetGreetHome { ControllerContext = new ControllerContext(action) };

            // With no database the search stops at the service-fee rules, after the supplier's answer.
            home.Search(new MeetGreet_Search_RQ { Airport = "DXB", Service = "IN", Origin = "London (LHR)", NumberOfAdult = 2 });

            var request = await call.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("/Search", request.AbsolutePath);
            Assert.Contains(@"""OriginCode"":""LHR""", request.body);
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_Result.ToString(), new List<MeetGreet_Search_Result> { new MeetGreet_Search_Result { ProductName = "Arrival VIP", NetPrice = 42m } });
            http.Response.Body = new MemoryStream();
            await home.Result().ExecuteResultAsync(action);
            http.Response.Body.Position = 0;
            Assert.Contains("Arrival VIP", new StreamReader(http.Response.Body).ReadToEnd());
        }

        [Fact]
        public void TravellersPostKeepsTheTravellersAndHandsACardPaymentToTheGateway()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "PaymentGateway_Provider", Val = "telr:2" } };
            using var scope = factory.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            var home = new MeetGreetHome { ControllerContext = new ControllerContext(new ActionContext(http, new RouteData(), new ControllerActionDescriptor())) };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), new MeetGreet_Search_RQ { SearchId = 7, Selected_NetTotal = 42m });
            var travellers = new PassengerDetailsRequest { PaymentType = En_PaymentType.CreditCard, Email = "a@example.com", PassengerDetails = new List<PassengerDetails> { new PassengerDetails { FirstName = "Ann" } } };

            var answer = (JsonResult)home.Travellers(travellers, new FormCollection(new Dictionary<string, StringValues> { ["hdfCurrentPaymentGateWay"] = "Telr" }));

            Assert.Equal("/PaymentGateway/Service", JObject.FromObject(answer.Value)["UrlRedirect"]?.ToString());
            var pg = STPSessionHelper.SessionHelper.GetObjectFromJson<Dictionary<string, object>>("pg_parameters");
            Assert.Equal("telr", pg["paymentgatewayname"]);
            Assert.Equal(42m, Convert.ToDecimal(pg["nettotal"]));
            Assert.Equal("Ann", STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PAX_INFO.ToString()).PassengerDetails[0].FirstName);
        }
    }
}
