using System;
using System.Collections.Generic;
using System.Linq;
using global::ObbeMex.Air.Cockpit;
using global::ObbeMex.Sabre.Air.BargainFinderPlusRQ;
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
            AirResult result = Assert.Single(Cockpit_Search.Cockpit_SearchRS(CockpitReply));
            Assert.Equal("F1", result.Cockpit_fareId);
            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            Assert.Equal(("EK", "201", "DXB", "JFK", "2 PC"), (flight.AirlineCode, flight.FlightNo, flight.DepartureLocation, flight.ArrivalLocation, flight.BaggageAllowance));
            Assert.Equal("2H 30M", result.AirResultFromTo[0].Duration);
            Assert.Equal(120m, result.PriceInfo[0].TotalPrice);
            Assert.Equal(240m, result.NetPrice);
        }

        [Fact]
        public void SabreSearchReplyBecomesResultsWithCabinNames()
        {
            Settings(("Currency_DecimalDigit_Format", "0.00"));
            var reply = new BargainFinderPlusRS
            {
                PricedItineraries = new[] { new BargainFinderPlusRSPricedItinerary {
                    OriginDestinationOption = new[] { new BargainFinderPlusRSPricedItineraryFlightSegment {
                        DepartureDateTime = "2030-05-01T08:00:00", ArrivalDateTime = "2030-05-01T12:00:00", ElapsedTime = "240", FlightNumber = "11", MarketingCabin = "C", ResBookDesigCode = "J", RPH = "1",
                        OriginLocation = new BargainFinderPlusRSLocation { LocationCode = "DXB" }, DestinationLocation = new BargainFinderPlusRSLocation { LocationCode = "LHR" },
                        Equipment = new[] { new BargainFinderPlusRSEquipment { AirEquipType = "388" } }, MarketingAirline = new BargainFinderPlusRSCompany { Code = "EK" } } },
                    AirItineraryPricingInfo = new[] { new BargainFinderPlusRSPricedItineraryAirItineraryPricingInfo {
                        PassengerTypeQuantity = new BargainFinderPlusRSPassengerTypeQuantity { Code = "ADT", Quantity = "1" },
                        ItinTotalFare = new BargainFinderPlusRSItinTotalFare { EquivFare = new BargainFinderPlusRSAmount { Amount = "900" }, TotalFare = new BargainFinderPlusRSAmount { Amount = "1000" } },
                        FareAdditionalInfo = new[] { new BargainFinderPlusRSFareAdditionalInfo { RetailerRules = new BargainFinderPlusRSRetailerRules { FareBasisCode = "JOW", DepartureAirportCode = "DXB", ArrivalAirportCode = "LHR" } } } } } } },
            };
            AirResult result = Assert.Single(global::ObbeMex.Air.Sabre.OTA_BargainFinderPlusWS.ToAirResult(reply));
            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            Assert.Equal(("Business", new DateTime(2030, 5, 1, 8, 0, 0), "JOW"), (flight.FlightClass, flight.DepartureDateTime, flight.FareBasisCode));
            Assert.Equal((900m, 1000m), (result.PriceInfo[0].EquivPrice, result.PriceInfo[0].TotalPrice));
        }

    }
}
