/*
 * Exercises the flight area's HomeController actions on a session of the started site. Results,
 * login data and search state are put into the session through STPSessionHelper before each call.
 * Outside services are answered by a TestListener whose URL goes into config under the key the
 * action reads, and the data layer, where touched, by a SqlServerListener. Assertions read the
 * returned views, ViewBag, the session afterwards, or the requests the listeners received.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using FlightHome = ZendeFen.Areas.Flight.Controllers.HomeController;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Flight result-page actions on a request of the started site (a session, no database).</summary>
    [Collection("ZentaVik static state")]
    public class FlightResultTests : HostedSiteTests
    {
        public FlightResultTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        /// <summary>
        /// Builds the controller in the Flight area on a new session from the given scope.
        /// </summary>
        private FlightHome Controller(IServiceScope scope)
        {
            return SessionContext.Controller<FlightHome>(SessionContext.Start(scope.ServiceProvider), "Flight");
        }

        /// <summary>
        /// A minimal result: one DXB to KHI leg, no flight details and an empty price breakdown,
        /// with id, supplier and NetPrice chosen by the caller.
        /// </summary>
        private static AirResult Result(int id, string supplier, decimal price) => new AirResult
        {
            AirResultId = id, Supplier = supplier, NetPrice = price, PriceInfo = new PriceInfo[0],
            AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "DXB", ArrivalLocation = "KHI", FlightDetails = new List<FlightDetails>() } },
        };

        [Fact]
        public async Task TravelportAvailabilityIsAskedForTheOpenedResultAndKeptWithIt()
        {
            using var listener = new TestListener();
            // The listener answers one canned availability reply, and call completes with the
            // request it received.
            var call = listener.Answer("{\"AvailabilitySearchResult\":[{\"SegmentID\":\"DXBKHI71\",\"AirAvailInfo\":[{\"BookingCounts\":[\"Y9\",\"B4\"]}]}]}");
            // Availability is switched on and the TravelPort URL points at the listener, so the
            // request goes there.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "TravelPort_IsAirAvailability", Val = "1" }, new Config { KeyName = "TravelPort_URL", Val = listener.Url } };
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // Result 7 is the one the action looks up in the session's result list.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResultLists.ToString(), new List<AirResult> { Result(7, En_Provider.TravelPort.ToString(), 100) });

            var view = (PartialViewResult)home.AirAvailabilityOnResult(7, true, false);

            var request = await call;
            // The request must go to /AvailabilitySearch and name result 7. The view model and the
            // session's SearchAirResults entry must both carry the answered booking counts and
            // segment.
            Assert.Equal("/AvailabilitySearch", request.Path);
            Assert.Contains("\"AirResultId\":7", request.Body);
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
            // Sixty TravelPort results priced 101 to 160.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.AirResultLists.ToString(), Enumerable.Range(1, 60).Select(i => Result(i, En_Provider.TravelPort.ToString(), 100 + i)).ToList());

            // Worked case: 60 results at 50 per page give 2 pages. Sorted descending by amount,
            // the first page runs from 160 down to 160 - 49 = 111.
            var page = (FlightResult_View_Model)((PartialViewResult)home.Sorting("desc", En_AirResultSorting.Amount.ToString())).Model;

            Assert.Equal(60, page.TotalRecords);
            Assert.Equal(2, page.TotalPages);
            Assert.Equal(50, page.PageResult.Count);
            Assert.Equal(160, page.PageResult.First().NetPrice);
            Assert.Equal(111, page.PageResult.Last().NetPrice);
        }

        [Fact]
        public void AnInhouseAgentsGrossTaxOnTheTravellersPageIsChargedForEachPassengerOfTheType()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var sql = new SqlServerListener().ForDataLayer();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // The login group is an in-house agent, the case this tax path is checked for.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.LoginUserGroup.ToString(), new UserGroup { InhouseAgent = true });
            AirResult result = Result(1, En_Provider.TravelPort.ToString(), 240);
            // Two adults at an equivalent price of 100 plus 20 tax each; the result's NetPrice of
            // 240 equals 2 × (100 + 20).
            result.PriceInfo = new[] { new PriceInfo { PaxType = En_PaxType.ADT.ToString(), PaxQty = 2, EquivPrice = 100, TaxFee = 20 } };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FlightResult.ToString(), new List<AirResult> { result });

            // Adding 10 for each of the two adults gives 240 + 2 × 10 = 260, for the adult price
            // line and for the whole result alike. A single 10 would give 250.
            home.AddGrossTaxOnTravellers(10, "+", "10");

            AirResult taxed = STPSessionHelper.SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.FlightResult.ToString()).Single();
            Assert.Equal(260, taxed.PriceInfo.Single().NetPrice);
            Assert.Equal(260, taxed.NetPrice);
        }

        [Fact]
        public void ChoosingAnExistingOptionOfADependentDropdownLeavesTheOtherOptionsAsTheyAre()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // Attribute 2 depends on attribute 1 and allows new entries. Rules 1 and 2 already
            // pair Sales with CC-100 and with CC-200.
            using var sql = new SqlServerListener(
                new QCAttribute { AttributeId = 1, CaptionName = "Department", CaptionType = "Dropdown", CorporateId = 12 },
                new QCAttribute { AttributeId = 2, CaptionName = "Cost centre", CaptionType = "DependentDropdown", AllowNewEntry = true, DependentUDID = 1, CorporateId = 12 },
                new DynamicUDIDMaster { RuleId = 1, Corporate = "12", UDID = 1, UDIDValue = "Sales", UDIDSET = 2, UDIDSETValue = "CC-100" },
                new DynamicUDIDMaster { RuleId = 2, Corporate = "12", UDID = 1, UDIDValue = "Sales", UDIDSET = 2, UDIDSETValue = "CC-200" }).ForDataLayer();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // The form keys pair each attribute id with its chosen value by a shared suffix. The
            // chosen pair, Sales with CC-200, is rule 2.
            var form = new Microsoft.AspNetCore.Http.FormCollection(new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>
            {
                ["qcchk_Id_1"] = "1", ["qcchk_Value_1"] = "Sales", ["qcchk_Id_2"] = "2", ["qcchk_Value_2"] = "CC-200",
            });

            string saved = home.QCCheckAttributeSave(form);

            // No statement naming DynamicUDIDMaster may be sent, so existing rules are neither
            // added again nor changed, and the save still reports Success.
            Assert.DoesNotContain(sql.Calls, c => c.Sql.Contains("DynamicUDIDMaster"));
            Assert.Equal("Success", saved);
        }

        [Fact]
        public void ThePnrPageAfterAnIssueOpensWithoutAChosenFlightWithTheGeneralTitles()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var sql = new SqlServerListener().ForDataLayer();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // The waiting PNR has an empty passenger list, and the fresh session holds no chosen
            // flight.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.WaitingProcessPnrInfo.ToString(), new global::TalviNex.SabreWebservices.Air.PNR_info { Passenger_List = new List<global::TalviNex.SabreWebservices.Air.Passenger>() });

            Assert.NotNull(home.OpenPNRAftrerIssueTicket());

            Assert.Null(home.ViewBag.PNRNo);
            Assert.NotNull(home.ViewBag.Title);
        }

        [Fact]
        public void TheAirlineListOfASearchWithoutFlightsShowsNoPrices()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // An empty result list is a search without flights.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FlightResult.ToString(), new List<AirResult>());

            Assert.Empty((Dictionary<string, string>)((PartialViewResult)home.loadAirlines()).Model);
            // With no flights the price range is 0 to 0 rather than taken from any fare.
            Assert.Equal((0m, 0m), ((decimal)home.ViewBag.MinPrice, (decimal)home.ViewBag.MaxPrice));
        }

        [Theory]
        [InlineData(true, 9)]
        [InlineData(false, 7)]
        public async Task TheBookingPageAsksPaymentPlansForTheCustomersAgencyOrWithoutOneTheAgentsOwn(bool customer, int agency)
        {
            using var listener = new TestListener();
            var call = listener.Answer("{}");
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "PaymentPlan_URL", Val = listener.Url } };
            using var sql = new SqlServerListener().ForDataLayer();
            using var scope = factory.Services.CreateScope();
            FlightHome home = Controller(scope);
            // The search token t1 also forms the session key of the multi-supplier results below,
            // t1_MultiSupplierRS.
            STPSessionHelper.SessionHelper.SetObjectAsJson(Constatnts.SEARCH_REQUEST, new SearchReq { token = "t1", IsMultipleSupplier = true });
            STPSessionHelper.SessionHelper.SetObjectAsJson(Constatnts.LOGIN_RESPONSE, new LoginRS { User = new INTLoginDetails { AgencyID = 7, CorporateID = 3 }, Customers = customer ? new List<LoginRS.LoginCustomer> { new() { CorporateID = 4, AgencyID = 9 } } : new List<LoginRS.LoginCustomer>() });
            STPSessionHelper.SessionHelper.SetObjectAsJson("t1_MultiSupplierRS", new List<SupplierSearchResult> { new SupplierSearchResult { Id = "SABRE", PricedItineraries = new List<global::TalviNex.SabreWebservices.Air.PricedItinerary> { new()
            {
                // A minimal Sabre itinerary: one origin-destination option and one ADT passenger
                // type with key 1.
                AirItinerary = new() { OriginDestinationOptions = new() { OriginDestinationOption = new() { new() } } },
                AirItineraryPricingInfo = new() { ItinTotalFare = new(), TPPassengerType = new() { new() { Key = "1", Code = "ADT" } } },
            } } } });

            // FlightBook is started without being awaited, since the test only needs it to reach
            // the payment-plan request.
            Task book = home.FlightBook();

            // WhenAny returning call means the plan request arrived before the booking task ended.
            // The listener's empty {} answer therefore never has to satisfy the rest of the
            // booking.
            Assert.Same(call, await Task.WhenAny(call, book));
            Assert.Equal(agency, (int)Newtonsoft.Json.Linq.JObject.Parse((await call).Body)["Plan"]["AgencyId"]);
        }
    }
}
