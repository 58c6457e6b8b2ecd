/*
 * Feeds fare-quote replies built in the test to three parsers and checks the AirResults they
 * return. FlyDubai's Pricing.ToAirResultV1 reads an XML envelope, SalamAirPricing.ToAirResult
 * takes a ViewFareQuote object, and the TBO AirGetFareQuoteWS.AirResultWithFareQuoteV1 reads XML
 * into a given result. Settings and NewSession change configuration and session values the parsers
 * read, which is why the class joins the ObbeMex collection. Each price check is traced below from
 * the reply's numbers and the passenger counts in the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using global::ObbeMex.FzFareQuote.Pricing.Response;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The fare-quote parsers of 010 (FlyDubai, SalamAir, TBO), each fed a reply the test makes.</summary>
    [Collection("ObbeMex")]
    public class FareQuoteParserTests
    {
        [Fact]
        public void FlyDubaiFareQuoteBecomesPricedResultWithBaggage()
        {
            // The parts of the reply point at each other by id. FlightSegment LFID 11 matches
            // SegmentDetail LFID 11, and FlightLegDetail PFID 21 matches LegDetail PFID 21. The
            // fare's ApplicableTaxDetail TaxID 7 matches the TaxDetail whose BAGB code and BAGGAGE
            // 20 KG text give the baggage allowance. Keep each pair equal when editing.
            const string reply = @"<Envelope><Body><RetrieveFareQuoteResponse><RetrieveFareQuoteResult>
                <FlightSegments><FlightSegment><LFID>11</LFID><DepartureDate>2030-05-01T08:00:00</DepartureDate>
                  <FareTypes><FareType><FareTypeID>1</FareTypeID><FareTypeName>Lite</FareTypeName><FareInfos><FareInfo>
                    <FareID>5</FareID><Cabin>Y</Cabin><SeatsAvailable>9</SeatsAvailable><PTCID>1</PTCID><PromotionID>0</PromotionID>
                    <DisplayFareAmt>100</DisplayFareAmt><DisplayTaxSum>30</DisplayTaxSum><FareAmtInclTax>130</FareAmtInclTax>
                    <ApplicableTaxDetails><ApplicableTaxDetail><TaxID>7</TaxID></ApplicableTaxDetail></ApplicableTaxDetails></FareInfo></FareInfos></FareType></FareTypes>
                  <FlightLegDetails><FlightLegDetail><PFID>21</PFID><DepartureDate>2030-05-01T08:00:00</DepartureDate></FlightLegDetail></FlightLegDetails>
                </FlightSegment></FlightSegments>
                <SegmentDetails><SegmentDetail><LFID>11</LFID><DepartureDate>2030-05-01T08:00:00</DepartureDate><ArrivalDate>2030-05-01T10:30:00</ArrivalDate>
                  <Origin>DXB</Origin><Destination>KHI</Destination><FlightTime>150</FlightTime><CarrierCode>FZ</CarrierCode><AircraftType>737</AircraftType></SegmentDetail></SegmentDetails>
                <LegDetails><LegDetail><PFID>21</PFID><DepartureDate>2030-05-01T08:00:00</DepartureDate><ArrivalDate>2030-05-01T10:30:00</ArrivalDate>
                  <Origin>DXB</Origin><Destination>KHI</Destination><FlightTime>150</FlightTime><FlightNum>331</FlightNum><OperatingCarrier>FZ</OperatingCarrier>
                  <FromTerminal>2</FromTerminal><ToTerminal>1</ToTerminal></LegDetail></LegDetails>
                <TaxDetails><TaxDetail><TaxID>7</TaxID><TaxCode>BAGB</TaxCode><TaxDesc>BAGGAGE 20 KG</TaxDesc></TaxDetail></TaxDetails>
                </RetrieveFareQuoteResult></RetrieveFareQuoteResponse></Body></Envelope>";
            // Two adults, and a fare location matching the reply's DXB to KHI segment.
            var search = new AirSearch
            {
                PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Qty = 2 } },
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "DXB", ArrivalLocation = "KHI" } }
            };

            // One fare type in the reply gives one result; the search goes in by ref, as the
            // constructor takes it.
            AirResult result = Assert.Single(new global::ObbeMex.Air.Fz.Pricing(ref search).ToAirResultV1(reply));

            // fzFareTypeId is FareTypeID 1, and the Lite fare comes out non-refundable.
            Assert.Equal((1, false), (result.fzFareTypeId, result.Is_Refundable));
            FlightDetails flight = result.AirResultFromTo[0].FlightDetails[0];
            // FlightNum 331 gives the flight number, cabin Y maps to Economy, and BAGGAGE 20 KG
            // becomes 20kg.
            Assert.Equal(("331", "Economy", "20kg"), (flight.FlightNo, flight.FlightClass, flight.BaggageAllowance));
            // FlightTime of 150 minutes is shown as 2h 30m.
            Assert.Equal("2h 30m", result.AirResultFromTo[0].Duration);
            // NetPrice is the tax-inclusive fare times the passenger count: 130 times 2 is 260.
            Assert.Equal((2, 260m), (result.PriceInfo[0].PaxQty, result.PriceInfo[0].NetPrice));
        }

        [Fact]
        public void FlyDubaiFareQuoteWithoutTerminalsTotalsEachPassengerFare()
        {
            // Same flight as above with two FareInfos, PTCID 1 at 100 plus 30 tax and PTCID 6 at
            // 80 plus 20 tax, with no terminals and no tax details.
            const string reply = @"<Envelope><Body><RetrieveFareQuoteResponse><RetrieveFareQuoteResult>
                <FlightSegments><FlightSegment><LFID>11</LFID><DepartureDate>2030-05-01T08:00:00</DepartureDate>
                  <FareTypes><FareType><FareTypeID>1</FareTypeID><FareTypeName>Lite</FareTypeName><FareInfos>
                    <FareInfo><FareID>5</FareID><Cabin>Y</Cabin><SeatsAvailable>9</SeatsAvailable><PTCID>1</PTCID><PromotionID>0</PromotionID>
                      <DisplayFareAmt>100</DisplayFareAmt><DisplayTaxSum>30</DisplayTaxSum><FareAmtInclTax>130</FareAmtInclTax><ApplicableTaxDetails/></FareInfo>
                    <FareInfo><FareID>6</FareID><Cabin>Y</Cabin><SeatsAvailable>9</SeatsAvailable><PTCID>6</PTCID><PromotionID>0</PromotionID>
                      <DisplayFareAmt>80</DisplayFareAmt><DisplayTaxSum>20</DisplayTaxSum><FareAmtInclTax>100</FareAmtInclTax><ApplicableTaxDetails/></FareInfo>
                  </FareInfos></FareType></FareTypes>
                  <FlightLegDetails><FlightLegDetail><PFID>21</PFID><DepartureDate>2030-05-01T08:00:00</DepartureDate></FlightLegDetail></FlightLegDetails>
                </FlightSegment></FlightSegments>
                <SegmentDetails><SegmentDetail><LFID>11</LFID><DepartureDate>2030-05-01T08:00:00</DepartureDate><ArrivalDate>2030-05-01T10:30:00</ArrivalDate>
                  <Origin>DXB</Origin><Destination>KHI</Destination><FlightTime>150</FlightTime><CarrierCode>FZ</CarrierCode><AircraftType>737</AircraftType></SegmentDetail></SegmentDetails>
                <LegDetails><LegDetail><PFID>21</PFID><DepartureDate>2030-05-01T08:00:00</DepartureDate><ArrivalDate>2030-05-01T10:30:00</ArrivalDate>
                  <Origin>DXB</Origin><Destination>KHI</Destination><FlightTime>150</FlightTime><FlightNum>331</FlightNum><OperatingCarrier>FZ</OperatingCarrier></LegDetail></LegDetails>
                <TaxDetails/></RetrieveFareQuoteResult></RetrieveFareQuoteResponse></Body></Envelope>";
            // One adult and one child, so each FareInfo prices one passenger.
            var search = new AirSearch
            {
                PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Qty = 1 }, new PaxType { Type = En_PaxType.CHD, Qty = 1 } },
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "DXB", ArrivalLocation = "KHI" } }
            };

            AirResult result = Assert.Single(new global::ObbeMex.Air.Fz.Pricing(ref search).ToAirResultV1(reply));

            // A leg without FromTerminal gives an empty string, not null.
            Assert.Equal("", result.AirResultFromTo[0].FlightDetails[0].DepartureTerminal);
            // Each price line's TotalPrice is its FareAmtInclTax for one passenger: 130 for the
            // adult, 100 for the child.
            Assert.Equal(new[] { 130m, 100m }, result.PriceInfo.Select(p => p.TotalPrice));
            // The result sums the lines: base 100 + 80 = 180, tax 30 + 20 = 50, total 130 + 100 =
            // 230.
            Assert.Equal((180m, 50m, 230m), (result.EquivPrice, result.TaxFee, result.TotalPrice));
        }

        [Fact]
        public void SalamAirReturnQuotePricesEachPairAsItsOwnTwoLegs()
        {
            // The 20kg asserted below comes from the SalamAir_Friendly_Baggage setting; the quote
            // itself has no tax details.
            Settings(("SalamAir_Currency", "OMR"), ("SalamAir_Friendly_Baggage", "20kg"));
            // Builds fare type 2 with one adult FareInfo: base total minus 10, tax 10, and the
            // given total, so Fare(100) is 90 + 10.
            FareType Fare(decimal total) => new FareType
            {
                FareTypeID = 2,
                FareTypeName = "Friendly",
                FareInfos = new[] { new FareInfo { FareID = 1, PTCID = 1, DisplayFareAmt = total - 10, DisplayTaxSum = 10, FareAmtInclTax = total, FCCode = "Y", FBCode = "YOW", ApplicableTaxDetails = new ApplicableTaxDetail[0] } }
            };
            // Segment 1 is the outbound MCT to DXB at 100; segments 2 and 3 are two DXB to MCT
            // returns on the same day at 40 and 70. Legs and segments share the ids 1 to 3.
            var quote = new ViewFareQuote
            {
                TaxDetails = new TaxDetail[0],
                FlightSegments = new[]
                {
                    new FlightSegment { LFID = 1, FareTypes = new[] { Fare(100) }, FlightLegDetails = new[] { new FlightLegDetail { FlightLegDetailsID = 1 } } },
                    new FlightSegment { LFID = 2, FareTypes = new[] { Fare(40) }, FlightLegDetails = new[] { new FlightLegDetail { FlightLegDetailsID = 2 } } },
                    new FlightSegment { LFID = 3, FareTypes = new[] { Fare(70) }, FlightLegDetails = new[] { new FlightLegDetail { FlightLegDetailsID = 3 } } },
                },
                SegmentDetails = new[]
                {
                    new SegmentDetail { LFID = 1, Origin = "MCT", Destination = "DXB", CarrierCode = "OV", FlightTime = 60, DepartureDate = new DateTime(2030, 5, 1, 8, 0, 0), ArrivalDate = new DateTime(2030, 5, 1, 9, 0, 0) },
                    new SegmentDetail { LFID = 2, Origin = "DXB", Destination = "MCT", CarrierCode = "OV", FlightTime = 60, DepartureDate = new DateTime(2030, 5, 5, 8, 0, 0), ArrivalDate = new DateTime(2030, 5, 5, 9, 0, 0) },
                    new SegmentDetail { LFID = 3, Origin = "DXB", Destination = "MCT", CarrierCode = "OV", FlightTime = 60, DepartureDate = new DateTime(2030, 5, 5, 18, 0, 0), ArrivalDate = new DateTime(2030, 5, 5, 19, 0, 0) },
                },
                LegDetails = new[] { 1, 2, 3 }.Select(i => new LegDetail { FlightLegDetailsID = i, FlightNum = "10" + i, OperatingCarrier = "OV", FlightTime = 60, Origin = i == 1 ? "MCT" : "DXB", Destination = i == 1 ? "DXB" : "MCT" }).ToArray(),
            };
            // A round trip for two adults; the two fare locations name the outbound and return
            // directions.
            var search = new AirSearch
            {
                FlightType = En_FlightType.RoundTrip.ToString(),
                PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Code = "ADT", Qty = 2 } },
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "MCT", ArrivalLocation = "DXB" }, new FareLocation { DepartureLocation = "DXB", ArrivalLocation = "MCT" } }
            };

            List<AirResult> results = global::ObbeMex.Air.SalamAir.SalamAirPricing.ToAirResult(search, quote);

            // The one outbound is paired with each return: segments 1 with 2, and 1 with 3.
            Assert.Equal(2, results.Count);
            // FareTypeId is the Friendly type's 2, and the baggage is the configured 20kg.
            Assert.Equal((2, "20kg"), (results[0].SalamAir_FareTypeId, results[0].AirResultFromTo[0].FlightDetails[0].BaggageAllowance));
            // Per-adult totals add both legs: 100 + 40 = 140 and 100 + 70 = 170.
            Assert.Equal(new[] { 140m, 170m }, results.Select(r => r.PriceInfo[0].TotalPrice));
            // PC_Price multiplies by the two adults: 280 and 340.
            Assert.Equal(new[] { 280m, 340m }, results.Select(r => r.PC_Price));
        }

        [Fact]
        public void SalamAirReturnPairTotalsAreBothLegsOnce()
        {
            // Only the currency is set; no baggage setting is needed for the totals checked here.
            Settings(("SalamAir_Currency", "OMR"));
            FareType Fare(decimal total) => new FareType
            {
                FareTypeID = 2,
                FareTypeName = "Friendly",
                FareInfos = new[] { new FareInfo { FareID = 1, PTCID = 1, DisplayFareAmt = total - 10, DisplayTaxSum = 10, FareAmtInclTax = total, ApplicableTaxDetails = new ApplicableTaxDetail[0] } }
            };
            // One outbound at 100 (90 + 10 tax) and one return at 40 (30 + 10 tax), so exactly one
            // pair.
            var quote = new ViewFareQuote
            {
                TaxDetails = new TaxDetail[0],
                FlightSegments = new[]
                {
                    new FlightSegment { LFID = 1, FareTypes = new[] { Fare(100) }, FlightLegDetails = new[] { new FlightLegDetail { FlightLegDetailsID = 1 } } },
                    new FlightSegment { LFID = 2, FareTypes = new[] { Fare(40) }, FlightLegDetails = new[] { new FlightLegDetail { FlightLegDetailsID = 2 } } },
                },
                SegmentDetails = new[]
                {
                    new SegmentDetail { LFID = 1, Origin = "MCT", Destination = "DXB", CarrierCode = "OV", FlightTime = 60, DepartureDate = new DateTime(2030, 5, 1, 8, 0, 0), ArrivalDate = new DateTime(2030, 5, 1, 9, 0, 0) },
                    new SegmentDetail { LFID = 2, Origin = "DXB", Destination = "MCT", CarrierCode = "OV", FlightTime = 60, DepartureDate = new DateTime(2030, 5, 5, 8, 0, 0), ArrivalDate = new DateTime(2030, 5, 5, 9, 0, 0) },
                },
                LegDetails = new[] { 1, 2 }.Select(i => new LegDetail { FlightLegDetailsID = i, FlightNum = "10" + i, OperatingCarrier = "OV", FlightTime = 60, Origin = i == 1 ? "MCT" : "DXB", Destination = i == 1 ? "DXB" : "MCT" }).ToArray(),
            };
            var search = new AirSearch
            {
                FlightType = En_FlightType.RoundTrip.ToString(),
                PaxType = new[] { new PaxType { Type = En_PaxType.ADT, Code = "ADT", Qty = 2 } },
                FareLocations = new List<FareLocation> { new FareLocation { DepartureLocation = "MCT", ArrivalLocation = "DXB" }, new FareLocation { DepartureLocation = "DXB", ArrivalLocation = "MCT" } }
            };

            AirResult pair = Assert.Single(global::ObbeMex.Air.SalamAir.SalamAirPricing.ToAirResult(search, quote));

            // Each leg counts once per adult, times two adults: base (90 + 30) × 2 = 240, tax (10
            // + 10) × 2 = 40, total (100 + 40) × 2 = 280.
            Assert.Equal((240m, 40m, 280m), (pair.EquivPrice, pair.TaxFee, pair.TotalPrice));
        }

        [Fact]
        public void TboFareQuoteSetsDocumentFlagsAndTotalsForAllPassengers()
        {
            // Prices use two decimals and TBO VAT is off, so no VAT enters the totals below.
            Settings(("Currency_DecimalDigit_Format", "0.00"), ("TBO_IsEnable_VAT", "0"));
            NewSession();
            // The session search holds two adults under En_PaxType.AD.
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { PaxType = new[] { new PaxType { Type = En_PaxType.AD, Qty = 2 } } });
            // One fare breakdown covers both adults, with base 1000, tax 200 and other charges 20
            // for a PassengerCount of 2; IsPassportInfoReqOnHold is read into the result's flag.
            const string reply = @"<Response><IsPassportInfoReqOnHold>true</IsPassportInfoReqOnHold>
                <Result><LastTicketDate>2030-04-30</LastTicketDate><Fare><OtherCharges>20</OtherCharges></Fare>
                  <FareBreakdown><Currency>INR</Currency><PassengerType>1</PassengerType><PassengerCount>2</PassengerCount>
                    <BaseFare>1000</BaseFare><Tax>200</Tax><AgentMarkup>0</AgentMarkup><ServiceFee>0</ServiceFee><OtherCharges>20</OtherCharges></FareBreakdown>
                </Result></Response>";

            // The given AirResult is filled from the reply and returned.
            AirResult result = global::ObbeMex.Air.TBO.AirGetFareQuoteWS.AirResultWithFareQuoteV1(reply, new AirResult());

            Assert.True(result.IsPassportInfoReqOnHold);
            PriceInfo adult = Assert.Single(result.PriceInfo);
            // Per-adult figures divide the breakdown by its count: base 1000 / 2 = 500, tax plus
            // other charges (200 + 20) / 2 = 110, and total 500 + 110 = 610.
            Assert.Equal((500m, 110m, 610m, 2), (adult.EquivPrice, adult.TaxFee, adult.TotalPrice, adult.PaxQty));
            // Totals scale back up: 610 × 2 = 1220 for both TotalPrice and NetPrice, and AvgPrice
            // is 1220 / 2 = 610.
            Assert.Equal((1220m, 1220m, 610m), (result.TotalPrice, result.NetPrice, result.AvgPrice));
        }
    }
}
