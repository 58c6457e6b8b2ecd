/*
 * Drives the Flight area's calls to fare suppliers against a local TestListener whose URL goes
 * into the supplier's URL setting. Each test checks the request the listener received and what the
 * code made of the canned answer. Every test starts a new session before storing anything, because
 * the selected flight and the supplier token are read back from session JSON. The ObbeMex xUnit
 * collection keeps these tests from running in parallel with others that change the same settings.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The Flight area's fare calls to the supplier, against a listener on 127.0.0.1 that its URL setting names.</summary>
    [Collection("ObbeMex")]
    public class FlightFareTests
    {
        /// <summary>
        /// Builds a controller bound to the current HttpContext and stores the selected flight as
        /// JSON under SelectFlightDetails, where SelectBundleFare reads it. Call it only after
        /// NewSession.
        /// </summary>
        private static global::ZendeFen.Areas.Flight.Controllers.HomeController Controller(AirResult selected)
        {
            var controller = new global::ZendeFen.Areas.Flight.Controllers.HomeController();
            controller.InitializeController(HttpContextHelper.Current);
            SessionHelper.SetObjectAsJson(En_Session.SelectFlightDetails.ToString(), selected);
            return controller;
        }

        [Fact]
        public async Task SelectBundleFareAsksTravelportForTheFamilyAndAnswersThePassengerCount()
        {
            using (var listener = new TestListener())
            {
                Settings(("TravelPort_URL", listener.Url));
                NewSession();
                var served = listener.Answer("{\"Result\":\"priced\"}");
                var selected = new AirResult { PNRNo = "ABC123", PriceInfo = new[] { new PriceInfo { PaxType = "ADT", PaxQty = 2 }, new PriceInfo { PaxType = "CNN", PaxQty = 1 } } };

                string answer = Controller(selected).SelectBundleFare(new Ticketing(), "FLEX", new FormCollection(null));

                var (path, body, _) = await served;
                Assert.Equal("/FareFamilySelect", path);
                Assert.Equal("FLEX", (string)JObject.Parse(body)["Args"]["FareFamilyName"]);
                // Data is the passenger count summed over the selected flight's PriceInfo: 2 ADT
                // plus 1 CNN gives "3".
                Assert.Equal(("3", "success"), ((string)JObject.Parse(answer)["Data"], (string)JObject.Parse(answer)["Status"]));
            }
        }

        [Fact]
        public async Task AirPriceOfTheSabreWorkAreaPutsThePassengerFaresOnTheResult()
        {
            using (var listener = new TestListener())
            {
                Settings(("Sabre_URL", listener.Url), ("Sabre_IPCC", "AB12"));
                NewSession();
                // The security token must appear in the request body, so the supplier session is
                // stored before the call.
                SessionHelper.SetObjectAsJson(En_Session.SabreSession.ToString(), new SabreSession { SecurityToken = "Shared/IDL:Token" });
                var served = listener.Answer(@"<soap-env:Envelope xmlns:soap-env=""http://schemas.xmlsoap.org/soap/envelope/""><soap-env:Body>
                    <OTA_AirPriceRS xmlns=""http://webservices.sabre.com/sabreXML/2011/10""><PriceQuote><PricedItinerary CurrencyCode=""USD"">
                      <AirItineraryPricingInfo><PassengerTypeQuantity Code=""ADT"" Quantity=""2""/><ItinTotalFare><EquivFare Amount=""100.00"" CurrencyCode=""USD""/><TotalFare Amount=""130.00"" CurrencyCode=""USD""/></ItinTotalFare></AirItineraryPricingInfo>
                      <AirItineraryPricingInfo><PassengerTypeQuantity Code=""CNN"" Quantity=""1""/><ItinTotalFare><EquivFare Amount=""75.00"" CurrencyCode=""USD""/><TotalFare Amount=""100.00"" CurrencyCode=""USD""/></ItinTotalFare></AirItineraryPricingInfo>
                    </PricedItinerary></PriceQuote></OTA_AirPriceRS></soap-env:Body></soap-env:Envelope>");

                AirResult priced = global::VALDEDOR.WebService.AirSearchBL.CallAirPrice(new AirResult(), null, "WP", 2, 1, 0);

                var (_, body, _) = await served;
                Assert.Contains("Shared/IDL:Token", body);
                Assert.Contains("<PassengerType Code=\"ADT\" Quantity=\"2\"", body);
                // The totals follow from the answer. ADT 130 × 2 = 260 and CNN 100 × 1 = 100 give
                // a net of 360, which over 3 passengers averages 120. The first fare's tax is
                // TotalFare minus EquivFare, 130 − 100 = 30, and its net is 260.
                Assert.Equal((360m, 120m, "USD"), (priced.NetPrice, priced.AvgPrice, priced.Currency));
                Assert.Equal((30m, 260m), (priced.PriceInfo[0].TaxFee, priced.PriceInfo[0].NetPrice));
            }
        }
    }
}
