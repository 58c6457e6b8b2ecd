/*
 * Tests the flight search end to end against fake suppliers. Each test enables suppliers in the
 * shared static settings, points their URLs at a TestListener, and runs a one-way search through
 * Search, which answers every supplier call with a reply function that can record request bodies.
 * The test then reads the search's results back through the returned controller's Sorting,
 * ReReview, Review and TravellersBooking actions. The first supplier test also follows the chosen
 * fare into the payment gateway controller on the same HttpContext, so that controller sees the
 * same session. Replies are matched on the request path, and assertions check both what each
 * supplier was sent and what the site built from its answer.
 */
using System.Net;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using TalviNex;
using TalviNex.SabreWebservices;
using VALDEDOR.WebService;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;
using FlightHome = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The flight search the site page and the partner APIs call (no database reached).</summary>
    [Collection("ZentaVik static state")]
    public class FlightSearchTests : HostedSiteTests
    {
        public FlightSearchTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// Answers every call at the listener as reply says, then searches one way on 1 May 2030 on a
        /// request of the started site; hands back the flight area's controller of that request.
        /// </summary>
        private FlightHome Search(TestListener listener, Func<HttpListenerContext, string, string> reply, string from, string to, params PaxType[] pax)
        {
            // An endless background loop keeps answering, so one search can make several supplier
            // calls in any order; reply runs on that thread, not the test's.
            _ = Task.Run(async () =>
            {
                while (true) await listener.Answer(reply);
            });
            // Portal settings with a language and a city language are set before the search reads
            // them.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            // The session is started before the static search call, and later actions on this
            // controller read the results that search left in it.
            var home = SessionContext.Controller<FlightHome>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Flight");
            AirSearchBL.SearchAirFare(new AirSearch
            {
                FlightType = En_FlightType.OneWay.ToString(),
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = from, ArrivalLocation = to, DepartureOn = new DateTime(2030, 5, 1) } },
                PaxType = pax,
            });
            return home;
        }

        [Fact]
        public void SearchWithoutLegsSendsThePageBackToTheSearchForm()
        {
            // A controller on a bare DefaultHttpContext is enough here, because a search with no
            // legs is turned away before any supplier or session is used.
            var home = new FlightHome();
            home.InitializeController(new DefaultHttpContext());

            // The search page's script goes back to /Flight/Home/Index on this reply; the APIs
            // treat anything but "success" as a failed search.
            Assert.Equal("Error_RedirectToSearch", home.Search(new AirSearch { FareLocations = new List<FareLocation>() }));
        }

        [Fact]
        public void SearchAsksEachActiveSupplierAndTheChosenResultGoesOnToReviewAndTravellersAndItsCardPaymentAsksTheFare()
        {
            using var listener = new TestListener();
            var calls = new List<(string Path, string Body)>();
            // These pairs enable two suppliers and B2C, point both suppliers and the gateway's
            // order URL at the listener, and set a two-decimal currency format.
            Settings(("Kiwi_IsActive", "1"), ("Kiwi_Url", listener.Url), ("Flybaghdad_IsActive", "1"), ("Flybaghdad_URL", listener.Url + "fb"), ("B2C_IsActive", "1"),
                ("PaymentGateway_Provider", "telr"), ("Telr_URL", listener.Url + "order.json"), ("Telr_StoreId", "1"), ("Currency_DecimalDigit_Format", "0.00"));

            var home = Search(listener, (c, body) =>
            {
                // The lock is needed because the listener loop adds calls on another thread while
                // the test reads the list.
                lock (calls) calls.Add((c.Request.Url.AbsolutePath, body));
                return c.Request.Url.AbsolutePath switch
                {
                    "/DealsSearch" => @"{""currency"":""USD"",""data"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""price"":300,""route"":[{""flyFrom"":""DXB"",""flyTo"":""KHI"",""local_departure"":""2030-05-01T08:00:00"",""local_arrival"":""2030-05-01T11:00:00"",""return"":0}]}]}",
                    "/fb" => "<OTA_AirLowFareSearchRS xmlns=\"http://www.opentravel.org/OTA/2003/05\"><PricedItineraries><PricedItinerary><AirItinerary><OriginDestinationOptions><OriginDestinationOption>"
                        + "<FlightSegment DepartureDateTime=\"2030-05-01T10:00:00+04:00\" ArrivalDateTime=\"2030-05-01T13:00:00+05:00\" ResBookDesigCode=\"Y\" FlightNumber=\"301\"><DepartureAirport LocationCode=\"DXB\"/><ArrivalAirport LocationCode=\"KHI\"/>"
                        + "<OperatingAirline Code=\"IF\"/><Equipment AirEquipType=\"737\"/><MarketingAirline Code=\"IF\"/></FlightSegment></OriginDestinationOption></OriginDestinationOptions></AirItinerary>"
                        + "<AirItineraryPricingInfo><ItinTotalFare><TotalFare Amount=\"500\" CurrencyCode=\"USD\"/></ItinTotalFare><PTC_FareBreakdowns><PTC_FareBreakdown><PassengerTypeQuantity Code=\"ADT\" Quantity=\"2\"/>"
                        + "<PassengerFare><BaseFare CurrencyCode=\"USD\" Amount=\"200\"/><TotalFare CurrencyCode=\"USD\" Amount=\"250\"/></PassengerFare></PTC_FareBreakdown></PTC_FareBreakdowns></AirItineraryPricingInfo></PricedItinerary></PricedItineraries></OTA_AirLowFareSearchRS>",
                    "/order.json" => $"{{\"method\":\"create\",\"order\":{{\"ref\":\"R1\",\"url\":\"{listener.Url}pay?o=R1\"}}}}",
                    _ => "{}",
                };
            }, "Dubai (DXB)", "Karachi (KHI)", new PaxType { Type = En_PaxType.ADT, Qty = 2 }, new PaxType { Type = En_PaxType.CNN, Qty = 1 });

            // The deals supplier gets the destination code taken from "Karachi (KHI)" and the
            // adult count of 2.
            Assert.Contains(calls, c => c.Path == "/DealsSearch" && c.Body.Contains(@"""fly_to"":""KHI""") && c.Body.Contains(@"""adults"":2"));
            // The XML supplier is sent the CNN passenger type as CHD.
            Assert.Contains(calls, c => c.Path == "/fb" && c.Body.Contains("<PassengerTypeQuantity Code='ADT' Quantity='2'/><PassengerTypeQuantity Code='CHD' Quantity='1'/>"));
            // Ascending by amount puts the 300 fare before the 500 one, carrying ids 1 and 2.
            var page = (FlightResult_View_Model)((PartialViewResult)home.Sorting("asc", En_AirResultSorting.Amount.ToString())).Model;
            Assert.Equal(new[] { ("Kiwi", 1), ("Flybaghdad", 2) }, page.PageResult.Select(r => (r.Supplier, r.AirResultId)).ToArray());

            // ReReview(2) quotes result 2 again at the supplier's FareQuote path and reports
            // "success".
            Assert.Equal("success", home.ReReview(2));
            // Fly Baghdad is among the suppliers whose chosen result is quoted again.
            Assert.Contains(calls, c => c.Path == "/fb/FareQuote");
            // Review(2) shows the requoted result, still with flight 301.
            var review = (AirResult)((ViewResult)home.Review(2)).Model;
            Assert.Equal(("Flybaghdad", "301"), (review.Supplier, review.AirResultFromTo[0].FlightDetails[0].FlightNo));
            var travellers = new PassengerDetailsRequest { Email = "ann@example.com", PaymentType = En_PaymentType.CreditCard, PassengerDetails = new List<PassengerDetails> { new PassengerDetails { FirstName = "Ann", SurName = "Lee" } } };
            // A card payment at the portal's gateway: the travellers page names none.
            (OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider, SabreStaticData.SABRE_LOGINDETAILS) = ("telr", SabreStaticData.SABRE_LOGINDETAILS ?? new WS_Details());
            // With a card payment type and an empty form, the travellers page stores the passenger
            // request and answers with the redirect text to the review.
            Assert.Equal("Success_RedirectToReview", ((ContentResult)home.TravellersBooking(travellers, new FormCollection(null))).Content);
            Assert.Equal("Ann", STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()).PassengerDetails[0].FirstName);
            (home.Request.Scheme, home.Request.Host, home.Request.Path) = ("http", new HostString("localhost"), "/PaymentGateway/Service");
            // The payment controller is built on the same HttpContext and so shares its session;
            // its Service action redirects to the URL from the gateway's order reply.
            Assert.Equal(listener.Url + "pay?o=R1", Assert.IsType<RedirectResult>(SessionContext.Controller<global::ZendeFen.Controllers.PaymentGatewayController>(home.HttpContext, null).Service()).Url);
            // The gateway order carries the 500 total fare formatted with two decimals as 500.00.
            Assert.Contains(calls, c => c.Path == "/order.json" && c.Body.Contains("\"amount\":500.00"));
        }

        [Fact]
        public void AnAlmenixSearchWithAChildKeepsItsResultPricedForEachSearchedPassenger()
        {
            using var listener = new TestListener();
            const string leg = "<DepCode>DXB</DepCode><DestCode>KHI</DestCode><DepDateTime>2030-05-01T08:00:00</DepDateTime><ArrDateTime>2030-05-01T11:00:00</ArrDateTime>";
            string asked = null;
            // An AES key and IV are placed in the shared configuration so the password can be
            // stored encrypted, and both are blanked again once the search is done.
            var config = global::ZentaVik.ConfigurationAccessor.Configurations;
            (config["AppSettings:AES_Key"], config["AppSettings:AES_IV"]) = (new string('1', 64), new string('2', 32));
            Settings(("Almenix_IsActive", "1"), ("Almenix_URL", listener.Url), ("Almenix_UserName", "agent"), ("Almenix_Password", global::ZentaVik.Encryptions.Encrypt_AESString("pw")));

            var home = Search(listener, (c, body) =>
            {
                // Keeps the last SOAP request body so the passenger counts sent can be checked.
                asked = body;
                // The SOAP reply is served as text/xml.
                c.Response.ContentType = "text/xml";
                return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><SearchFlightsResponse xmlns=\"http://tempuri.org/\"><ErrorCode>0</ErrorCode>"
                    + "<Response><SearchFlightId>S1</SearchFlightId><Flights><Flight><FlightId>F1</FlightId><Outbound><FareId>7</FareId>" + leg + "<Duration>3:00</Duration><CarCode>PK</CarCode><FareClass>Y</FareClass>"
                    + "<FareADT>20000</FareADT><FareCHD>15000</FareCHD><FareINF>2000</FareINF><Taxes>8000</Taxes><Legs><Leg>" + leg + "<CarCode>PK</CarCode><FlightNo>214</FlightNo></Leg></Legs></Outbound></Flight></Flights></Response>"
                    + "</SearchFlightsResponse></s:Body></s:Envelope>";
            }, "Dubai (DXB)", "Karachi (KHI)", new PaxType { Type = En_PaxType.ADT, Qty = 2 }, new PaxType { Type = En_PaxType.CNN, Qty = 1 }, new PaxType { Type = En_PaxType.INF, Qty = 1 });
            (config["AppSettings:AES_Key"], config["AppSettings:AES_IV"]) = ("", "");

            // The search sends 2 adults, 1 child for the CNN type and 1 infant.
            Assert.Contains("<NumADT>2</NumADT><NumCHD>1</NumCHD><NumINF>1</NumINF>", asked);
            // The single result has price rows for ADT, CNN and INF with the searched quantities
            // 2, 1 and 1.
            AirResult almenix = Assert.Single(((FlightResult_View_Model)((PartialViewResult)home.Sorting("asc", En_AirResultSorting.Amount.ToString())).Model).PageResult);
            Assert.Equal(("Almenix", "214"), (almenix.Supplier, almenix.AirResultFromTo[0].FlightDetails[0].FlightNo));
            // The rows the travellers page makes its passengers from: the types the search gave.
            Assert.Equal(new[] { ("ADT", 2, 220m), ("CNN", 1, 170m), ("INF", 1, 40m) }, almenix.PriceInfo.Select(p => (p.PaxType, p.PaxQty, p.TotalPrice)));
        }

        [Fact]
        public void AGtrResultChosenFromTheSearchIsValidatedForTheSearchedPassengers()
        {
            using var listener = new TestListener();
            const string fare = @"""flight_group"": [ { ""routes"": [ { ""operating"": { ""carrier"": ""BG"", ""flight_number"": ""147"" }, ""marketing"": { ""carrier"": ""BG"" },
                ""origin"": ""DAC"", ""destination"": ""DXB"", ""departure_time"": ""2030-05-01T08:00:00"", ""arrival_time"": ""2030-05-01T12:00:00"", ""booking_class"": { ""cabin_class"": ""Economy"" } } ] } ],
                ""price"": { ""total"": 2346, ""price_breakdown"": [ { ""primary_ptc"": ""ADT"", ""passenger_total"": 2, ""currency"": ""BDT"",
                ""gross"": { ""base_fare"": 2000, ""tax"": 400, ""discount"": 100, ""ait"": 6, ""service_charge"": 40 } } ] }";
            var validated = new List<string>();
            // The URL's trailing slash is trimmed, and the reply below tells the validation call
            // apart from the search by the path /validate.
            Settings(("GTRSystem_IsActive", "1"), ("GTRSystem_URL", listener.Url.TrimEnd('/')), ("B2C_IsActive", "1"));

            var home = Search(listener, (c, body) =>
            {
                bool validate = c.Request.Url.AbsolutePath == "/validate";
                if (validate) lock (validated) validated.Add(body);
                // The search answers with key K1 and tracking id T1, while validation answers with
                // K2 and T2, so the test can tell which pair the review kept.
                return validate ? @"{ ""status"": ""success"", ""data"": { ""flight_key"": ""K2"", ""tracking_id"": ""T2"", " + fare + " } }"
                    : @"{ ""status"": ""success"", ""data"": [ { ""flight_key"": ""K1"", ""tracking_id"": ""T1"", " + fare + " } ] }";
            }, "Dhaka (DAC)", "Dubai (DXB)", new PaxType { Type = En_PaxType.ADT, Qty = 2 });

            // ReReview(1) sends the chosen result to validation for the searched passengers.
            Assert.Equal("success", home.ReReview(1));
            var review = (AirResult)((ViewResult)home.Review(1)).Model;
            // Validation is asked with the key K1 that came from the search.
            Assert.Contains(validated, b => b.Contains(@"""flight_key"":""K1"""));
            // The reviewed result carries the key and tracking id from the validation reply, not
            // from the search.
            Assert.Equal(("K2", "T2"), (review.GTRSystem_flight_key, review.GTRSystem_tracking_id));
        }
    }
}
