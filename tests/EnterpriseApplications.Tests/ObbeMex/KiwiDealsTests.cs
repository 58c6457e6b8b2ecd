using System;
using System.Collections.Generic;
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
            using var listener = new TestListener();
            var served = listener.Answer(@"{""currency"":""AED"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""LHR"",""price"":1500,""route"":[
                {""flyFrom"":""DXB"",""flyTo"":""IST"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T12:00:00"",""return"":0},
                {""flyFrom"":""IST"",""flyTo"":""LHR"",""local_departure"":""2030-05-01T14:00:00"",""local_arrival"":""2030-05-01T17:00:00"",""return"":0}]}]}");
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url), ("Kiwi_APIkey", "K1"), ("Kiwi_Currency", "AED"));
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

            var (path, body, call) = await served;

            Assert.Equal("/DealsSearch K1", path + " " + call.Headers["apikey"]);
            Assert.Contains(@"""fly_from"":""DXB""", body);
            Assert.Contains(@"""flight_type"":""oneway""", body);
            Assert.Contains(@"""adults"":1", body);
            Assert.Equal((1500m, "AED"), (deal.NetPrice, deal.PriceInfo[0].Currency));
            AirResultFromTo leg = Assert.Single(deal.AirResultFromTo);
            Assert.Equal(("DXB", "LHR", 17), (leg.DepartureLocation, leg.ArrivalLocation, leg.ArrivalDateTime.Hour));
        }
    }
}
