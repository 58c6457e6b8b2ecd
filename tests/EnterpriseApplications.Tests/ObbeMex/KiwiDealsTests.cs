using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The deals page's Kiwi search (Deals HomeController.Search and its SearchKiwi thread), against a listener on 127.0.0.1.</summary>
    [Collection("ObbeMex")]
    public class KiwiDealsTests
    {
        [Fact]
        public async Task DealsSearchAsksFromTheDepartureCityAndEachOfferBecomesAResult()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task<(string, string)> served = Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(@"{""currency"":""AED"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""LHR"",""price"":1500,""route"":[
                    {""flyFrom"":""DXB"",""flyTo"":""IST"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T12:00:00"",""return"":0},
                    {""flyFrom"":""IST"",""flyTo"":""LHR"",""local_departure"":""2030-05-01T14:00:00"",""local_arrival"":""2030-05-01T17:00:00"",""return"":0}]}]}");
                await call.Response.OutputStream.WriteAsync(reply);
                call.Response.Close();
                return (call.Request.Url.AbsolutePath + " " + call.Request.Headers["apikey"], body);
            });
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", $"http://127.0.0.1:{port}/"), ("Kiwi_APIkey", "K1"), ("Kiwi_Currency", "AED"));
            NewSession();
            var deals = new global::ZendeFen.Areas.Deals.Controllers.HomeController();
            deals.InitializeController(STPSessionHelper.HttpContextHelper.Current);

            // The deals themselves come from the database, which is not here: the action stops there.
            Assert.ThrowsAny<Exception>(() => deals.Search(new AirSearch
            {
                FlightType = En_FlightType.One_Way.ToString(),
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "Dubai (DXB)" } },
            }));
            List<AirResult> results = STPSessionHelper.SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchAirResult.ToString());
            AirResult deal = Assert.Single(results);

            var (call, body) = await served;

            Assert.Equal("/DealsSearch K1", call);
            Assert.Contains(@"""fly_from"":""DXB""", body);
            Assert.Contains(@"""flight_type"":""oneway""", body);
            Assert.Contains(@"""adults"":1", body);
            Assert.Equal((1500m, "AED"), (deal.NetPrice, deal.PriceInfo[0].Currency));
            AirResultFromTo leg = Assert.Single(deal.AirResultFromTo);
            Assert.Equal(("DXB", "LHR", 17), (leg.DepartureLocation, leg.ArrivalLocation, leg.ArrivalDateTime.Hour));
        }
    }
}
