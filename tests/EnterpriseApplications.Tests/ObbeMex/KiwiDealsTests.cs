/*
 * Runs the Deals area's search inside the started site. A TestListener stands in for the endpoint
 * named by the Kiwi_Url setting, and a SqlServerListener supplies one deal row. The controller's
 * Search result is rendered into an in-memory response. The test checks the rendered row, the
 * results Search stored in the session, and the request the listener captured (its path, apikey
 * header and JSON body).
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The deals page's Kiwi search (Deals HomeController.Search and its SearchKiwi thread), against a listener on 127.0.0.1, on a request of the started site.</summary>
    [Collection("ObbeMex")]
    public class KiwiDealsTests : HostedSiteTests
    {
        public KiwiDealsTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public async Task DealsSearchAsksFromTheDepartureCityAndEachOfferBecomesAResultShownWithItsDealsPrice()
        {
            using var listener = new TestListener();
            // One offer from DXB to LHR at 1500 AED, made of two segments via IST. The single leg
            // built from it must span both segments and arrive at 17:00.
            var served = listener.Answer(@"{""currency"":""AED"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""LHR"",""price"":1500,""route"":[
                {""flyFrom"":""DXB"",""flyTo"":""IST"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T12:00:00"",""return"":0},
                {""flyFrom"":""IST"",""flyTo"":""LHR"",""local_departure"":""2030-05-01T14:00:00"",""local_arrival"":""2030-05-01T17:00:00"",""return"":0}]}]}");
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url), ("Kiwi_APIkey", "K1"), ("Kiwi_Currency", "AED"), ("Currency_Default", "AED"));
            // The deals come from the database: one to London.
            using var sql = new SqlServerListener(new Sp_DealsResult { Title = "London from Dubai", ServiceType = "Flight", Destination = "LHR", FlightType = "One_Way", IsActive = true }).ForDataLayer();
            OBVATOStaticData.ObvatoCurrencyMaster = new List<CurrencyMaster>();
            var http = SessionContext.Start(factory.Services.CreateScope().ServiceProvider);
            // Replaced with a MemoryStream so the rendered partial view can be rewound and read
            // back.
            http.Response.Body = new System.IO.MemoryStream();
            var deals = SessionContext.Controller<global::ZendeFen.Areas.Deals.Controllers.HomeController>(http, "Deals");
            // MVC view lookup uses the controller route value, so it is set to Home explicitly.
            deals.ControllerContext.RouteData.Values["controller"] = "Home";

            var list = (PartialViewResult)deals.Search(new AirSearch
            {
                FlightType = En_FlightType.One_Way.ToString(),
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "Dubai (DXB)" } },
            });
            await list.ExecuteResultAsync(deals.ControllerContext);
            http.Response.Body.Position = 0;
            // The date cell shows the departure on 2030-05-01 as 01-05-30. The price and currency
            // come from the offer, not from the deal row.
            Assert.Contains("<tr><td>London from Dubai</td><td>DXB</td><td>LHR</td><td>01-05-30</td><td></td><td>1500</td><td>AED</td></tr>", new System.IO.StreamReader(http.Response.Body).ReadToEnd());
            List<AirResult> results = STPSessionHelper.SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.SearchAirResult.ToString());
            AirResult deal = Assert.Single(results);

            // Awaited only after rendering, once Search has made its call. It yields the request
            // path, the body and the call's headers.
            var (path, body, call) = await served;

            Assert.Equal("/DealsSearch K1", path + " " + call.Headers["apikey"]);
            // DXB is taken out of the "Dubai (DXB)" label, One_Way is sent as oneway, and one
            // adult is asked for although the search names no passengers.
            Assert.Contains(@"""fly_from"":""DXB""", body);
            Assert.Contains(@"""flight_type"":""oneway""", body);
            Assert.Contains(@"""adults"":1", body);
            Assert.Equal((1500m, "AED"), (deal.NetPrice, deal.PriceInfo[0].Currency));
            AirResultFromTo leg = Assert.Single(deal.AirResultFromTo);
            Assert.Equal(("DXB", "LHR", 17), (leg.DepartureLocation, leg.ArrivalLocation, leg.ArrivalDateTime.Hour));
        }
    }
}
