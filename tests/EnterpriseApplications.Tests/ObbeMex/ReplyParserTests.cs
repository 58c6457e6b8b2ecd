/*
 * Feeds each supplier adapter's reply parser a reply built inside the test and checks the
 * AirResult values it derives. Most replies are JSON or XML strings; BargainFinderPlus gets a
 * typed response object. The checks cover flight fields, durations, per-passenger and total
 * prices, result ids, GMT times taken from offset timestamps, and refund flags. Parsers that use
 * the session get a fresh one from NewSession first, and the validation test puts the AirSearch
 * there before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using global::ObbeMex.Air.Cockpit;
using global::ObbeMex.Sabre.Air.BargainFinderPlusRQ;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The supplier reply parsers of 010, each fed a reply the test makes.</summary>
    [Collection("ObbeMex")]
    public class ReplyParserTests
    {
        /// <summary>
        /// One fare of one DXB to JFK segment for two adults; each adult pays a purchase price of
        /// 100 plus 20 tax.
        /// </summary>
        private const string CockpitReply = @"{ ""success"": true, ""resultCount"": 1, ""availableFareList"": [ {
            ""fareId"": ""F1"",
            ""legList"": [ { ""itineraryList"": [ { ""id"": ""I1"", ""segmentList"": [ {
                ""marketingAirline"": { ""iata"": ""EK"", ""name"": ""Emirates"" }, ""flightNumber"": ""201"",
                ""departure"": { ""iata"": ""DXB"" }, ""destination"": { ""iata"": ""JFK"" }, ""cabinClass"": ""Economy"",
                ""departureDate"": { ""year"": 2030, ""month"": 5, ""day"": 1 }, ""departureTimeOfDay"": { ""hour"": 8, ""minute"": 0 },
                ""arrivalDate"": { ""year"": 2030, ""month"": 5, ""day"": 1 }, ""arrivalTimeOfDay"": { ""hour"": 10, ""minute"": 30 },
                ""baggageAllowance"": { ""quantity"": 2, ""unit"": ""PC"" } } ] } ] } ],
            ""passengerTypeFareList"": [ { ""passengerTypeCode"": ""ADT"", ""count"": 2, ""priceList"": [
                { ""type"": ""AGENCY_PURCHASE_PRICE"", ""value"": 100, ""currency"": { ""iso"": ""USD"" } },
                { ""type"": ""TOTAL_TAX"", ""value"": 20, ""currency"": { ""iso"": ""USD"" } } ] } ] } ] }";

        [Fact]
        public void CockpitSearchReplyBecomesPricedResults()
        {
            // Cockpit_SearchRS takes the raw JSON string, and the one fare in the reply must yield
            // exactly one result.
            AirResult result = Assert.Single(Cockpit_Search.Cockpit_SearchRS(CockpitReply));
            Assert.Equal("F1", result.Cockpit_fareId);
            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            // The baggage text joins quantity and unit from baggageAllowance, so 2 and PC give "2
            // PC".
            Assert.Equal(("EK", "201", "DXB", "JFK", "2 PC"), (flight.AirlineCode, flight.FlightNo, flight.DepartureLocation, flight.ArrivalLocation, flight.BaggageAllowance));
            // A departure at 08:00 and an arrival at 10:30 on the same day give a duration of 2H
            // 30M.
            Assert.Equal("2H 30M", result.AirResultFromTo[0].Duration);
            Assert.Equal(120m, result.PriceInfo[0].TotalPrice);
            // The 120 per adult is multiplied by the count of 2, giving 240.
            Assert.Equal(240m, result.NetPrice);
        }

        [Fact]
        public void SabreSearchReplyBecomesResultsWithCabinNames()
        {
            // Both BargainFinderPlus tests set this format before parsing, so their amounts are
            // read under the same two-decimal format.
            Settings(("Currency_DecimalDigit_Format", "0.00"));
            var reply = new BargainFinderPlusRS
            {
                PricedItineraries = new[] { new BargainFinderPlusRSPricedItinerary {
                    OriginDestinationOption = new[] { new BargainFinderPlusRSPricedItineraryFlightSegment {
                        DepartureDateTime = "2030-05-01T08:00:00", ArrivalDateTime = "2030-05-01T12:00:00", ElapsedTime = "240", FlightNumber = "11", MarketingCabin = "C", ResBookDesigCode = "J", RPH = "1",
                        OriginLocation = new BargainFinderPlusRSLocation { LocationCode = "DXB" }, DestinationLocation = new BargainFinderPlusRSLocation { LocationCode = "LHR" },
                        Equipment = new[] { new BargainFinderPlusRSEquipment { AirEquipType = "388" } }, MarketingAirline = new BargainFinderPlusRSCompany { Code = "EK" } } },
                    AirItineraryPricingInfo = new[] { new BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo {
                        // There is a single adult, so the itinerary fare of 900 equivalent and
                        // 1000 total is also the per-passenger fare.
                        PassengerTypeQuantity = new BargainFinderPlusRSPassengerTypeQuantity { Code = "ADT", Quantity = "1" },
                        ItinTotalFare = new BargainFinderPlusRSItinTotalFare { EquivFare = new BargainFinderPlusRSAmount { Amount = "900" }, TotalFare = new BargainFinderPlusRSAmount { Amount = "1000" } },
                        FareAdditionalInfo = new[] { new BargainFinderPlusRSFareAdditionalInfo { RetailerRules = new BargainFinderPlusRSRetailerRules { FareBasisCode = "JOW", DepartureAirportCode = "DXB", ArrivalAirportCode = "LHR" } } } } } } },
            };
            // This parser takes the typed response object, not a string.
            AirResult result = Assert.Single(global::ObbeMex.Air.Sabre.OTA_BargainFinderPlusWS.ToAirResult(reply));
            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            // Cabin code C becomes the name Business, and the departure string is parsed to a
            // local DateTime. The fare basis comes from RetailerRules.
            Assert.Equal(("Business", new DateTime(2030, 5, 1, 8, 0, 0), "JOW"), (flight.FlightClass, flight.DepartureDateTime, flight.FareBasisCode));
            Assert.Equal((900m, 1000m), (result.PriceInfo[0].EquivPrice, result.PriceInfo[0].TotalPrice));
        }

        [Fact]
        public void SabreSearchReplyTotalsCountEveryPassengerAndFlagMixedAirlines()
        {
            Settings(("Currency_DecimalDigit_Format", "0.00"));
            // Builds segments that differ only in their endpoints, marketing airline and
            // connection indicator.
            BargainFinderPlusRSPricedItineraryFlightSegment Segment(string from, string to, string airline, string connection) => new BargainFinderPlusRSPricedItineraryFlightSegment
            {
                DepartureDateTime = "2030-05-01T08:00:00", ArrivalDateTime = "2030-05-01T12:00:00", ElapsedTime = "240", FlightNumber = "11", MarketingCabin = "Y", ResBookDesigCode = "Y", RPH = "1", ConnectionInd = connection,
                OriginLocation = new BargainFinderPlusRSLocation { LocationCode = from }, DestinationLocation = new BargainFinderPlusRSLocation { LocationCode = to },
                Equipment = new[] { new BargainFinderPlusRSEquipment { AirEquipType = "77W" } }, MarketingAirline = new BargainFinderPlusRSCompany { Code = airline }
            };
            var reply = new BargainFinderPlusRS
            {
                PricedItineraries = new[] { new BargainFinderPlusRSPricedItinerary {
                    // The two segments are marketed by different airlines, which
                    // HasMultipleAirlines must report.
                    OriginDestinationOption = new[] { Segment("DXB", "DOH", "EK", "O"), Segment("DOH", "LHR", "QR", "I") },
                    AirItineraryPricingInfo = new[] { new BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo {
                        PassengerTypeQuantity = new BargainFinderPlusRSPassengerTypeQuantity { Code = "ADT", Quantity = "2" },
                        ItinTotalFare = new BargainFinderPlusRSItinTotalFare { EquivFare = new BargainFinderPlusRSAmount { Amount = "200" }, TotalFare = new BargainFinderPlusRSAmount { Amount = "250" } },
                        FareAdditionalInfo = new[] { new BargainFinderPlusRSFareAdditionalInfo { RetailerRules = new BargainFinderPlusRSRetailerRules { FareBasisCode = "YOW", DepartureAirportCode = "DXB", ArrivalAirportCode = "DOH" } } } } } } },
            };
            AirResult result = Assert.Single(global::ObbeMex.Air.Sabre.OTA_BargainFinderPlusWS.ToAirResult(reply));
            Assert.True(result.HasMultipleAirlines);
            // Per-passenger amounts are multiplied by the quantity of 2. An equivalent of 200
            // gives 400, a total of 250 gives 500, and the 50 difference per head gives a tax of
            // 100.
            Assert.Equal((400m, 100m, 500m, 500m), (result.EquivPrice, result.TaxFee, result.TotalPrice, result.NetPrice));
        }

        [Fact]
        public void GtrSearchReplyBecomesResultsWithFaresPerPassenger()
        {
            // The gross amounts cover both passengers together: base 2000, tax 400, discount 100,
            // ait 6 and service charge 40.
            string reply = @"{ ""status"": ""success"", ""data"": [ { ""flight_key"": ""K1"", ""tracking_id"": ""T1"",
                ""flight_group"": [ { ""routes"": [ { ""operating"": { ""carrier"": ""BG"", ""flight_number"": ""147"" }, ""marketing"": { ""carrier"": ""BG"" },
                    ""origin"": ""DAC"", ""destination"": ""DXB"", ""departure_time"": ""2030-05-01T08:00:00"", ""arrival_time"": ""2030-05-01T12:00:00"",
                    ""booking_class"": { ""cabin_class"": ""Economy"" } } ] } ],
                ""price"": { ""price_breakdown"": [ { ""primary_ptc"": ""ADT"", ""passenger_total"": 2, ""currency"": ""BDT"",
                    ""gross"": { ""base_fare"": 2000, ""tax"": 400, ""discount"": 100, ""ait"": 6, ""service_charge"": 40 } } ] } } ] }";
            AirResult result = Assert.Single(global::ObbeMex.Air.GTRSystem.GTRSystem_Search.GTRSystem_AirResult(reply));
            Assert.Equal(("K1", "T1"), (result.GTRSystem_flight_key, result.GTRSystem_tracking_id));
            Assert.Equal(("BG", "147", "DAC", "DXB"), (result.AirResultFromTo[0].FlightDetails[0].AirlineCode, result.AirResultFromTo[0].FlightDetails[0].FlightNo, result.AirResultFromTo[0].FlightDetails[0].DepartureLocation, result.AirResultFromTo[0].FlightDetails[0].ArrivalLocation));
            PriceInfo adult = Assert.Single(result.PriceInfo);
            // Each amount is divided by passenger_total. The equivalent is (2000 - 100 + 6 + 40) /
            // 2 = 973, the tax is 400 / 2 = 200, and the total is 973 + 200 = 1173.
            Assert.Equal((973m, 200m, 1173m, 2), (adult.EquivPrice, adult.TaxFee, adult.TotalPrice, adult.PaxQty));
            // NetPrice is the per-passenger total times the two passengers: 1173 × 2 = 2346.
            Assert.Equal(2346m, result.NetPrice);
        }

        /// <summary>
        /// Builds one priced itinerary from BGW to DXB whose timestamps carry the offsets +03:00
        /// and +04:00. Only the VoluntaryRefunds flag varies, and it comes from the argument.
        /// </summary>
        private static string FlybaghdadItinerary(string refundable) => @"<PricedItinerary><AirItinerary><OriginDestinationOptions><OriginDestinationOption>
              <FlightSegment DepartureDateTime=""2030-05-01T08:00:00+03:00"" ArrivalDateTime=""2030-05-01T11:00:00+04:00"" ResBookDesigCode=""Y"" FlightNumber=""201"">
                <DepartureAirport LocationCode=""BGW""/><ArrivalAirport LocationCode=""DXB""/><OperatingAirline Code=""IF""/><Equipment AirEquipType=""320""/></FlightSegment>
            </OriginDestinationOption></OriginDestinationOptions></AirItinerary>
            <AirItineraryPricingInfo><ItinTotalFare/><PTC_FareBreakdowns><PTC_FareBreakdown><PassengerTypeQuantity Code=""ADT"" Quantity=""1""/>
              <PassengerFare><BaseFare CurrencyCode=""USD"" Amount=""200""/><TotalFare CurrencyCode=""USD"" Amount=""250""/></PassengerFare></PTC_FareBreakdown></PTC_FareBreakdowns>
              <FareInfos><FareInfo><DepartureAirport LocationCode=""BGW""/><ArrivalAirport LocationCode=""DXB""/><RuleInfo><ChargesRules>
                <VoluntaryChanges VolChangeInd=""false""/><VoluntaryRefunds VolChangeInd=""" + refundable + @"""/></ChargesRules></RuleInfo></FareInfo></FareInfos>
            </AirItineraryPricingInfo></PricedItinerary>";

        [Fact]
        public void FlybaghdadSearchResultsHaveTheirOwnIdsUtcTimesAndRefundFlags()
        {
            string reply = "<OTA_AirLowFareSearchRS><PricedItineraries>" + FlybaghdadItinerary("false") + FlybaghdadItinerary("true") + "</PricedItineraries></OTA_AirLowFareSearchRS>";

            List<AirResult> results = global::ObbeMex.Air.Flybaghdad.OTA_AirLowFareSearchWS.ToAirResult(reply);

            // Ids follow the order of the itineraries in the reply, starting at 1. Each result
            // takes its refund flag from its own itinerary.
            Assert.Equal(new[] { (1, false), (2, true) }, results.Select(r => (r.AirResultId, r.Is_Refundable)));
            FlightDetails flight = results[0].AirResultFromTo[0].FlightDetails[0];
            // The local departure keeps the clock reading 08:00, while the GMT value subtracts the
            // +03:00 offset to give 05:00.
            Assert.Equal((new DateTime(2030, 5, 1, 8, 0, 0), new DateTime(2030, 5, 1, 5, 0, 0)), (flight.DepartureDateTime, flight.DepartureDateTimeGMT));
            // The arrival at 11:00 +04:00 becomes 07:00 GMT. The GMT gap is therefore two hours,
            // while the local readings are three hours apart.
            Assert.Equal(new DateTime(2030, 5, 1, 7, 0, 0), flight.ArrivalDateTimeGMT);
        }

        [Fact]
        public void GtrSearchGivesEachOfferItsOwnId()
        {
            // A minimal offer with no marketing carrier, currency or booking class.
            const string offer = @"{ ""flight_group"": [ { ""routes"": [ { ""operating"": { ""carrier"": ""BG"", ""flight_number"": ""147"" },
                    ""origin"": ""DAC"", ""destination"": ""DXB"", ""departure_time"": ""2030-05-01T08:00:00"", ""arrival_time"": ""2030-05-01T12:00:00"" } ] } ],
                ""price"": { ""price_breakdown"": [ { ""primary_ptc"": ""ADT"", ""passenger_total"": 1, ""gross"": { ""base_fare"": 100, ""tax"": 20 } } ] } }";

            List<AirResult> results = global::ObbeMex.Air.GTRSystem.GTRSystem_Search.GTRSystem_AirResult(@"{ ""status"": ""success"", ""data"": [ " + offer + ", " + offer + " ] }");

            // The two offers are identical, so their ids 1 and 2 can only come from their position
            // in the reply.
            Assert.Equal(new[] { 1, 2 }, results.Select(r => r.AirResultId));
        }

        [Fact]
        public void GtrValidateAcceptsAGroupTotalThatDoesNotSplitEvenly()
        {
            NewSession();
            // The search put in the session names three adults, matching passenger_total in the
            // reply.
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Qty = 3 } } });
            // A base of 280 plus 120 tax makes the stated total of 400, which does not divide
            // evenly among three passengers.
            const string reply = @"{ ""status"": ""success"", ""data"": { ""flight_key"": ""K1"", ""tracking_id"": ""T1"",
                ""price"": { ""total"": 400, ""price_breakdown"": [ { ""primary_ptc"": ""ADT"", ""passenger_total"": 3, ""gross"": { ""base_fare"": 280, ""tax"": 120 } } ] } } }";

            AirResult result = global::ObbeMex.Air.GTRSystem.GTRSystem_Validate.GTRSystem_ValidateRS(reply);

            // NetPrice must equal the group total of 400 exactly. Dividing 400 by 3, rounding to
            // cents and multiplying back would give 399.99.
            Assert.Equal(400m, result.NetPrice);
        }

        /// <summary>
        /// A booked itinerary from CMB at +05:30 to DXB at +04:00. It has one adult whose customer
        /// record has no birth date, and the locator XYZ123 in ItineraryRef.
        /// </summary>
        private const string FitsAirItinerary = @"<KIU_TravelItineraryRS><TravelItinerary><ItineraryInfo><ReservationItems><Item><Air>
              <Reservation DepartureDateTime=""2030-05-01T10:00:00+05:30"" ArrivalDateTime=""2030-05-01T13:00:00+04:00"" FlightNumber=""501"" ResBookDesigCode=""Y"">
                <DepartureAirport LocationCode=""CMB""/><ArrivalAirport LocationCode=""DXB""/><MarketingAirline>8D</MarketingAirline></Reservation></Air></Item></ReservationItems></ItineraryInfo>
            <CustomerInfos><CustomerInfo RPH=""1""><Customer PassengerTypeCode=""ADT""><PersonName><GivenName>ANNA</GivenName><Surname>PERERA</Surname></PersonName></Customer></CustomerInfo></CustomerInfos>
            <ItineraryRef ID=""XYZ123""/></TravelItinerary></KIU_TravelItineraryRS>";

        [Fact]
        public void FitsAirItineraryReadGivesUtcTimes()
        {
            // ReadRS writes passengers into the session, so a fresh session is started before each
            // read.
            NewSession();

            AirResult result = global::ObbeMex.Air.FitsAir.FitsAir_TravelItineraryRead.ReadRS(FitsAirItinerary);

            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            // 10:00 at +05:30 is 04:30 GMT, while the local departure keeps its 10:00 reading.
            Assert.Equal((new DateTime(2030, 5, 1, 10, 0, 0), new DateTime(2030, 5, 1, 4, 30, 0)), (flight.DepartureDateTime, flight.DepartureDateTimeGMT));
            // 13:00 at +04:00 is 09:00 GMT.
            Assert.Equal(new DateTime(2030, 5, 1, 9, 0, 0), flight.ArrivalDateTimeGMT);
        }

        [Fact]
        public void FitsAirItineraryReadKeepsAPassengerWithoutBirthDate()
        {
            NewSession();

            AirResult result = global::ObbeMex.Air.FitsAir.FitsAir_TravelItineraryRead.ReadRS(FitsAirItinerary);

            // The PNR comes from the ItineraryRef ID attribute.
            Assert.Equal("XYZ123", result.PNRNo);
            // The passenger is written to the session under FitsAir_PassengerDetails and must be
            // there even without a BirthDate.
            PassengerDetails passenger = Assert.Single(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.FitsAir_PassengerDetails.ToString()).PassengerDetails);
            Assert.Equal(("ANNA", "PERERA"), (passenger.FirstName, passenger.SurName));
        }
    }
}
