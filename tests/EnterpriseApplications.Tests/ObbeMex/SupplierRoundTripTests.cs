/*
 * Runs supplier adapters end to end against a TestListener on 127.0.0.1. Each test points the
 * adapter's URL setting at the listener through Settings, starts a new session and fills the
 * session keys the adapter reads, then calls the adapter. It then checks the request body the
 * listener captured, and what the adapter returned or wrote back to the session. The listener
 * answers with a canned reply, so each test fixes how one reply shape is built and read. The
 * settings cache set by Settings is static and is replaced wholesale in every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>An adapter's call to its supplier, against a listener on 127.0.0.1 that its URL setting names.</summary>
    [Collection("ObbeMex")]
    public class SupplierRoundTripTests
    {
        /// <summary>
        /// An OTA_AirBookRS shared by both Flybaghdad tests: one segment from BGW to DXB in booking
        /// class Y, an adult fare with base 200 and total 250 USD, and booking reference ABC123.
        /// The read test expects these back as PNRNo, the Economy class and TotalPrice.
        /// </summary>
        private const string ReadReply = @"<OTA_AirBookRS xmlns=""http://www.opentravel.org/OTA/2003/05""><AirReservation>
            <AirItinerary><OriginDestinationOptions><OriginDestinationOption>
              <FlightSegment DepartureDateTime=""2030-05-01T08:00:00"" ArrivalDateTime=""2030-05-01T10:00:00"" ResBookDesigCode=""Y"" FlightNumber=""201"" Status=""39"">
                <DepartureAirport LocationCode=""BGW""/><ArrivalAirport LocationCode=""DXB""/><OperatingAirline Code=""IF""/><MarketingAirline Code=""IF""/><Equipment AirEquipType=""320""/>
              </FlightSegment></OriginDestinationOption></OriginDestinationOptions></AirItinerary>
            <PriceInfo><PTC_FareBreakdowns><PTC_FareBreakdown><PassengerTypeQuantity Code=""ADT"" Quantity=""1""/>
              <PassengerFare><BaseFare CurrencyCode=""USD"" Amount=""200""/><TotalFare CurrencyCode=""USD"" Amount=""250""/></PassengerFare></PTC_FareBreakdown></PTC_FareBreakdowns></PriceInfo>
            <TravelerInfo><AirTraveler PassengerTypeCode=""ADT"" BirthDate=""1990-01-01"" TravelerNationality=""IQ""><PersonName><NamePrefix>Mr</NamePrefix><GivenName>ALI</GivenName><Surname>HASSAN</Surname></PersonName><TravelerRefNumber RPH=""1""/></AirTraveler></TravelerInfo>
            <BookingReferenceID ID=""ABC123"" ID_Context=""BookingRef""/></AirReservation></OTA_AirBookRS>";

        [Fact]
        public async Task KamAirBookingSendsEachInfantWithItsAdultAndFailsWithoutABookingReference()
        {
            using var listener = new TestListener();
            // The reply has an empty airReservation and no booking reference, so CreateBookingRQ
            // must return false even though the request was sent.
            var served = listener.Answer(@"<soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/""><soap:Body><ns2:CreateBookingResponse xmlns:ns2=""http://impl.soap.ws.crane.hititcs.com/"">
                <AirBookingResponse><airBookingList><airReservation/></airBookingList></AirBookingResponse></ns2:CreateBookingResponse></soap:Body></soap:Envelope>", "text/xml");
            Settings(("KamAir_URL", listener.Url), ("KamAir_UserName", "U1"), ("KamAir_Password", "P1"), ("KamAir_Currency", "USD"), ("KamAir_clientIP", "127.0.0.1"));
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { FlightDetails = new List<FlightDetails> {
                new FlightDetails { FlightClass = "Economy", ResBookDesigCode = "Y" } } } } });
            // Pax varies only type, name and birth year; each infant, born 2029, follows an adult,
            // so the list runs adult, infant, adult, infant.
            PassengerDetails Pax(En_PaxType type, string name, int born) => new PassengerDetails { Type = type, FirstName = name, SurName = "KHAN", Title = "MR", Gender = "Male", DateOfBirth = new DateTime(born, 1, 1), DocumentExpireDate = new DateTime(2035, 1, 1), DocumentType = "P", DocumentNumber = "N" + name };
            var request = new PassengerDetailsRequest { Email = "a@example.com", Phone_PhoneNumber = "0701234567", CountyISd_Code = "93",
                PassengerDetails = new List<PassengerDetails> { Pax(En_PaxType.ADT, "ALI", 1980), Pax(En_PaxType.INF, "SARA", 2029), Pax(En_PaxType.ADT, "OMAR", 1985), Pax(En_PaxType.INF, "ZAID", 2029) } };

            bool booked = global::ObbeMex.Air.KamAir.KamAir_CreateBooking.CreateBookingRQ(request);

            string body = (await served).Body;
            // Exactly two airTravelerList entries may open with accompaniedByInfant, and both must
            // carry true, one for each adult paired with the infant after it.
            Assert.Equal(new[] { "true", "true" }, Regex.Matches(body, "<airTravelerList><accompaniedByInfant>(\\w+)</accompaniedByInfant>").Select(m => m.Groups[1].Value));
            Assert.False(booked);
        }

        [Fact]
        public async Task UkraineOrderKeepsThePassengersTicketAndPricesEveryItem()
        {
            using var listener = new TestListener();
            // The order has two items, priced 100.50 and 80.25; only the first ties PAX1 to
            // segment S1 and, through SD1 and B1, to a 23 kg baggage allowance.
            var served = listener.Answer(@"<soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/""><soap:Body><IATA_OrderViewRS><Response>
                <Order><OrderID>O1</OrderID><BookingRef><BookingID>PS1234</BookingID></BookingRef>
                  <OrderItem><Price><TotalAmount>100.50</TotalAmount></Price><Service><PaxRefID>PAX1</PaxRefID><ServiceAssociations><ServiceDefinitionRef><ServiceDefinitionRefID>SD1</ServiceDefinitionRefID><FlightAssociations><PaxSegmentRefID>S1</PaxSegmentRefID></FlightAssociations></ServiceDefinitionRef></ServiceAssociations></Service></OrderItem>
                  <OrderItem><Price><TotalAmount>80.25</TotalAmount></Price><Service><PaxRefID>PAX2</PaxRefID></Service></OrderItem></Order>
                <DataLists><PaxList><Pax><PaxID>PAX1</PaxID><Individual><GivenName>ANNA</GivenName><Surname>KOVAL</Surname></Individual></Pax></PaxList>
                  <ServiceDefinitionList><ServiceDefinition><ServiceDefinitionID>SD1</ServiceDefinitionID><ServiceDefinitionAssociation><BaggageAllowanceRefID>B1</BaggageAllowanceRefID></ServiceDefinitionAssociation></ServiceDefinition></ServiceDefinitionList>
                  <BaggageAllowanceList><BaggageAllowance><BaggageAllowanceID>B1</BaggageAllowanceID><WeightAllowance><MaximumWeightMeasure UnitCode=""Kilogram"">23</MaximumWeightMeasure></WeightAllowance></BaggageAllowance></BaggageAllowanceList></DataLists>
                </Response></IATA_OrderViewRS></soap:Body></soap:Envelope>", "text/xml");
            Settings(("Ukraine_URL", listener.Url), ("Ukraine_AgencyID", "AG1"));
            NewSession();
            // The same result goes in as both AirResult and SelectedAirResult; its one segment, S1
            // arriving at WAW, is the segment the reply's PaxSegmentRefID names.
            var result = new AirResult { Supplier = En_Provider.Ukraine.ToString(), ResultIndex = "OF1", AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { FlightDetails = new List<FlightDetails> {
                new FlightDetails { FlightId = "S1", FlightNo = "101", DepartureLocation = "KBP", ArrivalLocation = "WAW", DepartureDateTime = new DateTime(2030, 5, 1, 8, 0, 0) } } } } };
            var request = new PassengerDetailsRequest { Email = "a@example.com", PassengerDetails = new List<PassengerDetails> {
                new PassengerDetails { Type = En_PaxType.ADT, FirstName = "ANNA", SurName = "KOVAL", DateOfBirth = new DateTime(1990, 1, 1), eTicketNumber = "5661234567890" } } };
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), result);
            SessionHelper.SetObjectAsJson(En_Session.SelectedAirResult.ToString(), result);
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch());
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), request);

            Assert.True(global::ObbeMex.AirServiceWS.BookPNR(request));
            await served;

            // 100.50 + 80.25 = 180.75: the TotalAmount of every OrderItem is added, including the
            // second, which names no segment.
            Assert.Equal(180.75m, SessionHelper.GetObjectFromJson<AirResult>(En_Session.SelectedAirResult.ToString()).PC_Price);
            var ticket = Assert.Single(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()).PassengerDetails[0].PNR_Ticket_List);
            // The reply holds no airports, so the destination WAW must come from the segment
            // stored in the session.
            Assert.Equal(("5661234567890", "WAW"), (ticket.TicketNo, ticket.TicketDetails.Flight_List[0].Destination_Location));
        }

        [Fact]
        public async Task OmanAirReshopKeepsTheCurrencysDecimalsForRefundAndPenalties()
        {
            using var listener = new TestListener();
            // Item I1 carries a refund due of 12.345 and a penalty of 5.125, item I2 only a
            // penalty of 1.500; the currency metadata gives OMR 3 decimals.
            var served = listener.Answer(@"<soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/""><soap:Body><ns1:XXTransactionResponse xmlns:ns1=""http://farelogix.com/ns1""><RSP><OrderReshopRS><Response>
                <ReshopOffers><ReshopOffer>
                  <DeleteOfferItem OfferItemID=""I1""><ReshopDifferential><ReshopDue><ByAirline><Total><Amount Code=""OMR"">12.345</Amount></Total></ByAirline></ReshopDue>
                    <PenaltyAmount><Total><Amount Code=""OMR"">5.125</Amount></Total></PenaltyAmount></ReshopDifferential></DeleteOfferItem>
                  <DeleteOfferItem OfferItemID=""I2""><ReshopDifferential><PenaltyAmount><Total><Amount Code=""OMR"">1.500</Amount></Total></PenaltyAmount></ReshopDifferential></DeleteOfferItem>
                </ReshopOffer></ReshopOffers>
                <Metadata><Other><OtherMetadata><CurrencyMetadatas><CurrencyMetadata MetadataKey=""OMR""><Decimals>3</Decimals></CurrencyMetadata></CurrencyMetadatas></OtherMetadata></Other></Metadata>
                </Response></OrderReshopRS></RSP></ns1:XXTransactionResponse></soap:Body></soap:Envelope>", "text/xml");
            Settings(("OmanAir_URL", listener.Url));
            var session = NewSession();

            // Both items are named, so their penalties are summed, 5.125 + 1.500 = 6.625, while
            // the cancellation fee is I1's 12.345, the only ReshopDue.
            string status = global::ObbeMex.Air.OmanAir.AirOrderReshopWS.OrderReshop(new AirResult { OrderID = "WY1", EKOrderItems = new List<string> { "I1", "I2" } });
            await served;

            Assert.Equal("Cancel", status);
            // Both session values must keep three decimals, as the currency metadata gives, rather
            // than being cut to two.
            Assert.Equal(("12.345", "6.625"), (session.GetString(En_Session.Session_AirORS_CancellationFee.ToString()), session.GetString(En_Session.Session_AirORS_PenaltyAmount.ToString())));
        }

        [Fact]
        public async Task PiaTicketViewWithoutArrangerGivesThePieceAllowance()
        {
            using var listener = new TestListener();
            // The reply gives booking PK7Q2L, one adult's ticket 2141234567890 and a PIECE
            // allowance of 2 on an HK coupon.
            var served = listener.Answer(@"<S:Envelope xmlns:S=""http://schemas.xmlsoap.org/soap/envelope/""><S:Body><ns2:TicketReservationResponse xmlns:ns2=""http://impl.soap.ws.crane.hititcs.com/""><AirTicketReservationResponse><airBookingList>
                <airReservation><bookingReferenceIDList><ID>PK7Q2L</ID></bookingReferenceIDList></airReservation>
                <ticketInfo><ticketItemList>
                  <airTraveler><passengerTypeCode>ADLT</passengerTypeCode><personName><givenName>ALI</givenName><surname>RAZA</surname></personName></airTraveler>
                  <conjunctiveTicketList><ticketNumber>2141234567890</ticketNumber></conjunctiveTicketList>
                  <couponInfoList><couponFlightSegment><status>HK</status><fareInfo><fareBaggageAllowance><allowanceType>PIECE</allowanceType><maxAllowedPieces>2</maxAllowedPieces></fareBaggageAllowance></fareInfo></couponFlightSegment></couponInfoList>
                </ticketItemList></ticketInfo>
                </airBookingList></AirTicketReservationResponse></ns2:TicketReservationResponse></S:Body></S:Envelope>", "text/xml");
            Settings(("PIAHITIT_URL", listener.Url));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new global::MELTAFEN.Models.vw_PortalSettings { CityCode = "KHI", CountryCode = "PK" } };
            NewSession();
            // The trip result has the same PNR as the reply and one segment from KHI to DXB; the
            // request starts empty, so the one passenger asserted below must be built from the
            // reply.
            SessionHelper.SetObjectAsJson(En_Session.PIAHITIT_TripAirResult.ToString(), new AirResult { PNRNo = "PK7Q2L", AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { FlightDetails = new List<FlightDetails> {
                new FlightDetails { FlightNo = "203", DepartureLocation = "KHI", ArrivalLocation = "DXB" } } } } });
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), new PassengerDetailsRequest());

            Assert.True(global::ObbeMex.Air.PIAHITIT.PIAHITIT_TicketReservation.PIAHITIT_TicketReservationRQ());
            await served;

            var pax = Assert.Single(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString()).PassengerDetails);
            // A PIECE allowance with 2 pieces reads '2 Pcs' on the first flight of the first
            // ticket.
            Assert.Equal(("2141234567890", "2 Pcs"), (pax.eTicketNumber, pax.PNR_Ticket_List[0].TicketDetails.Flight_List[0].baggage));
        }

        [Fact]
        public async Task FlybaghdadReadGoesToItsUrlAndTheReplyIsParsed()
        {
            using var listener = new TestListener();
            var served = listener.Answer(ReadReply, "text/xml");
            Settings(("Flybaghdad_URL", listener.Url), ("Flybaghdad_AgentID", "AG1"), ("Flybaghdad_Target", "Test"));
            NewSession();

            // OTA_ReadRQ sends the read and returns the raw reply, which ToMyAirResult parses in a
            // separate step.
            string xml = global::ObbeMex.Air.Flybaghdad.OTA_ReadWS.OTA_ReadRQ("ABC123");
            AirResult result = global::ObbeMex.Air.Flybaghdad.OTA_ReadWS.ToMyAirResult(xml);

            string request = (await served).Body;
            // The request must name the locator as a UniqueID with Type '14' and carry the AgentID
            // setting.
            Assert.Contains("<UniqueID Type='14' ID='ABC123'/>", request);
            Assert.Contains("ID='AG1'", request);
            Assert.Equal("ABC123", result.PNRNo);
            Assert.Equal(("BGW", "DXB", "Economy"), (result.AirResultFromTo[0].FlightDetails[0].DepartureLocation, result.AirResultFromTo[0].FlightDetails[0].ArrivalLocation, result.AirResultFromTo[0].FlightDetails[0].FlightClass));
            // TotalPrice is taken from the TotalFare of 250, not from the base fare of 200.
            Assert.Equal(250m, result.TotalPrice);
        }

        [Fact]
        public async Task FlybaghdadBookingSendsANameWithAnAmpersandAsText()
        {
            using var listener = new TestListener();
            var served = listener.Answer(ReadReply, "text/xml");
            Settings(("Flybaghdad_URL", listener.Url), ("Flybaghdad_AgentID", "AG1"), ("Flybaghdad_Target", "Test"));
            // The SQL listener gets a SearchDetails row with SearchId 7, the same id as the
            // AirSearch placed in the session below.
            using var sql = new SqlServerListener(new global::MELTAFEN.Models.SearchDetails { SearchId = 7 }).ForDataLayer();
            NewSession();
            // The result carries its fare as an XML fragment and no legs.
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Flybaghdad_ItinTotalFare = "<ItinTotalFare><TotalFare Amount='250'/></ItinTotalFare>", AirResultFromTo = new List<AirResultFromTo>() });
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { SearchId = 7, FlightType = En_FlightType.OneWay.ToString() });
            var request = new PassengerDetailsRequest { Email = "a@example.com", Phone_PhoneNumber = "7701234567", PassengerDetails = new List<PassengerDetails> {
                new PassengerDetails { Type = En_PaxType.ADT, Title = "MR", FirstName = "JOHN", SurName = "SMITH & CO", Gender = "Male", DateOfBirth = new DateTime(1980, 1, 1), DocumentNumber = "A123", DocumentNationalityCountry = "GB", DocumentIssueCountry = "GB" } } };

            Assert.True(global::ObbeMex.Air.Flybaghdad.OTA_AirBookWS.OTA_AirBookRQ(request));

            // Parsing fails if the ampersand went out unescaped; once parsed, Value gives the text
            // back, so every Surname element in the request must read the surname exactly as
            // given.
            var sent = System.Xml.Linq.XDocument.Parse((await served).Body);
            Assert.Equal(new[] { "SMITH & CO", "SMITH & CO" }, sent.Descendants().Where(e => e.Name.LocalName == "Surname").Select(e => e.Value));
        }

        [Fact]
        public async Task FitsAirBookingRefersEachInfantToItsAdultAndFailsWithoutALocator()
        {
            using var listener = new TestListener();
            // An empty KIU_AirBookV2RS holds no booking locator, so the booking must fail after
            // the request has been sent.
            var served = listener.Answer("<KIU_AirBookV2RS/>", "text/xml");
            Settings(("FitsAir_URL", listener.Url));
            NewSession();
            var flight = new FlightDetails { FlightNo = "501", ResBookDesigCode = "Y", DepartureLocation = "CMB", ArrivalLocation = "DXB", AirlineCode = "8D", DepartureDateTime = new DateTime(2030, 5, 1, 10, 0, 0) };
            SessionHelper.SetObjectAsJson(En_Session.FlightMiniRule.ToString(), new AirResult { AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "CMB", ArrivalLocation = "DXB", AirlineCode = "8D", DepartureDateTime = flight.DepartureDateTime, FlightDetails = new List<FlightDetails> { flight } } } });
            // The passengers go in as adults A and B, then infants C and D.
            PassengerDetails Pax(En_PaxType type, string name) => new PassengerDetails { Type = type, Title = "Mr", FirstName = name, SurName = "PERERA", DateOfBirth = new DateTime(1990, 1, 1) };
            var request = new PassengerDetailsRequest { PassengerDetails = new List<PassengerDetails> { Pax(En_PaxType.ADT, "A"), Pax(En_PaxType.ADT, "B"), Pax(En_PaxType.INF, "C"), Pax(En_PaxType.INF, "D") } };

            bool booked = global::ObbeMex.Air.FitsAir.FitsAir_AirBookRQ.KIU_AirBookV2RQ(request);

            string body = (await served).Body;
            // Only the presence of RPH values 1 and 3 is checked, in the form the request text
            // writes them, with spaces around '='.
            Assert.Contains("TravelerRefNumberRPH = \"1\"", body);
            Assert.Contains("TravelerRefNumberRPH = \"3\"", body);
            Assert.False(booked);
        }

        [Fact]
        public async Task IrixBookingWithoutAnIdReportsFailure()
        {
            using var listener = new TestListener();
            // The JSON reply reports an error and holds no booking id, so BookPNR must return
            // false rather than throw.
            var served = listener.Answer(@"{ ""status"": ""error"", ""message"": ""fare expired"" }", "application/json");
            Settings(("IRIXFlight_URL", listener.Url), ("IRIXFlight_Live", "1"));
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.IRIXFlight_Itinerary.ToString(), new AirResult { AirResultFromTo = new List<AirResultFromTo>() });
            var request = new PassengerDetailsRequest { PassengerDetails = new List<PassengerDetails> { new PassengerDetails { Type = En_PaxType.ADT, Title = "Mr", FirstName = "ALI", SurName = "HASSAN" } } };

            bool booked = global::ObbeMex.Air.IRIX.IRIXBookPNR.BookPNR(request);

            // Awaiting served confirms the request reached the listener before the adapter
            // reported failure.
            await served;
            Assert.False(booked);
        }

        [Fact]
        public void GoldMedalTicketingSignsInAgainOnceWhenTheSessionStaysInvalid()
        {
            using var listener = new TestListener();
            int signIns = 0;
            // Reply escapes an inner document into the responseXml text of a makeRequestResponse
            // envelope.
            string Reply(string inner) => "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body><prod:makeRequestResponse xmlns:prod=\"http://product.webservices.vtech.com\"><prod:responseXml>"
                + System.Security.SecurityElement.Escape(inner) + "</prod:responseXml></prod:makeRequestResponse></soapenv:Body></soapenv:Envelope>";
            // Any request that is not a signin gets Invalid Session; the first signin gets session
            // S2 and any later signin an empty SignInRS, so the session stays invalid even after
            // signing in again.
            listener.Answer(4, (call, body) => !body.Contains(">signin<") ? Reply("<Error><ErrorMessage>Invalid Session</ErrorMessage></Error>")
                : ++signIns == 1 ? Reply("<SignInRS><Session_ID>S2</Session_ID></SignInRS>") : Reply("<SignInRS/>"), "text/xml");
            Settings(("Goldmedal_URL", listener.Url), ("Goldmedal_SessionID", "S1"));
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.Airresult.ToString(), new AirResult());

            // The ticketing call ends in an exception with signIns at 1: after one new sign-in
            // leaves the session invalid, no second sign-in is made.
            Assert.ThrowsAny<Exception>(() => global::ObbeMex.Air.GoldMedal.ReintiateWS.reinitiateticketing());
            Assert.Equal(1, signIns);
        }

        [Fact]
        public async Task GoldMedalTicketingSendsASurnameWithAnApostropheAsItIs()
        {
            using var listener = new TestListener();
            var served = listener.Answer("<Fault/>", "text/xml");
            Settings(("Goldmedal_URL", listener.Url), ("Goldmedal_SessionID", "S1"));
            NewSession();
            // GM_ForReqBook holds traveller XML whose surname contains an apostrophe.
            SessionHelper.SetObjectAsJson(En_Session.Airresult.ToString(), new AirResult { GM_ForReqBook = "<TravelerInfo><Surname>O'BRIEN</Surname></TravelerInfo>" });

            Assert.ThrowsAny<Exception>(() => global::ObbeMex.Air.GoldMedal.ReintiateWS.reinitiateticketing());
            // The Fault reply makes the call throw, but only after the request has been captured;
            // the apostrophe must go out as a plain character, not as an entity.
            Assert.Contains("<Surname>O'BRIEN</Surname>", (await served).Body);
        }
    }
}
