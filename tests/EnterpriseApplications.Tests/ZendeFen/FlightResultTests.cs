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
using Newtonsoft.Json;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using FlightHome = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Flight result-page actions on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class FlightResultTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public FlightResultTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            factory.CreateClient();
        }

        private FlightHome Controller(IServiceScope scope)
        {
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "test", TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = http });
            var values = new RouteData();
            values.Values["area"] = "Flight";
            return new FlightHome { ControllerContext = new ControllerContext(new ActionContext(http, values, new ControllerActionDescriptor())) };
        }

        private static AirResult Result(int id, string supplier, decimal price) => new AirResult
        {
            AirResultId = id, Supplier = supplier, NetPrice = price, PriceInfo = new PriceInfo[0],
            AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "DXB", ArrivalLocation = "KHI", FlightDetails = new List<FlightDetails>() } },
        };

        [Fact]
        public async Task TravelportAvailabilityIsAskedForTheOpenedResultAndKeptWithIt()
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
                byte[] reply = Encoding.UTF8.GetBytes("{\"AvailabilitySearchResult\":[{\"SegmentID\":\"DXBKHI71\",\"AirAvailInfo\":[{\"BookingCounts\":[\"Y9\",\"B4\"]}]}]}");
                await c.Response.OutputStream.WriteAsync(reply);
                c.Response.Close();
                return (c.Request.Url.AbsolutePath, body);
            });
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "TravelPort_IsAirAvailability", Val = "1" }, new Config { KeyName = "TravelPort_URL", Val = $"http://127.0.0.1:{port}/" } };
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResultLists.ToString(), new List<AirResult> { Result(7, En_Provider.Travelport.ToString(), 100) });

            var view = (PartialViewResult)home.AirAvailabilityOnResult(7, true, false);

            var request = await call;
            Assert.Equal("/AvailabilitySearch", request.AbsolutePath);
            Assert.Contains("\"AirResultId\":7", request.body);
            Assert.Equal("Result/AirAvailabilityforFlights", view.ViewName);
            Assert.Equal(new[] { "Y9", "B4" }, ((AirResult)view.Model).AvailabilitySearchResult.Single().AirAvailInfo.Single().BookingCounts);
            Assert.Equal("DXBKHI71", STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.SearchAirResults.ToString()).AvailabilitySearchResult.Single().SegmentID);
        }

        [Fact]
        public void SortingByAmountDescendingListsTheDearestFiftyOnTheFirstPage()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResultLists.ToString(), Enumerable.Range(1, 60).Select(i => Result(i, En_Provider.Travelport.ToString(), 100 + i)).ToList());

            var page = (FlightResult_View_Model)((PartialViewResult)home.Sorting("desc", En_AirResultSorting.Amount.ToString())).Model;

            Assert.Equal(60, page.TotalRecords);
            Assert.Equal(2, page.TotalPages);
            Assert.Equal(50, page.PageResult.Count);
            Assert.Equal(160, page.PageResult.First().NetPrice);
            Assert.Equal(111, page.PageResult.Last().NetPrice);
        }
    }
}
