/*
 * Drives the air engine's booking, ticketing, seat-map, fee and amendment steps against local
 * fakes. Each supplier test starts a TestListener, points the supplier's URL setting at it and
 * seeds the session through SessionHelper. Where rows are read or written, it also uses a
 * SqlServerListener. It then calls the business method and checks the request the listener
 * captured, plus the result or the SQL produced. Answer is started before the call so the reply is
 * ready when the code sends its request, and awaiting it afterwards yields the path and body. The
 * pricing and amendment tests use no supplier listener and check computed totals and offered
 * statuses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The air engine's booking and ticketing steps (AirBookingsBL, AirServiceWS) reaching the result's supplier adapter.</summary>
    [Collection("ZentaVik static state")]
    public class AirServiceDispatchTests
    {
        [Fact]
        public async Task Ticketing_a_TravelPortNDC_booking_adds_its_payment_at_the_supplier()
        {
            using var listener = new TestListener();
            // The payment reply carries one payment id; Answer serves exactly one request.
            var served = listener.Answer("{\"PaymentResponse\":{\"Payment\":[{\"id\":\"P1\"}]}}", "application/json");
            // Points the supplier's base URL at the listener and sets the currency.
            Settings(("TravelPortNDC_BaseURL", listener.Url), ("TravelPortNDC_Currency", "AED"));
            NewSession();
            // OrderID ends up in the expected payment path, and TotalPrice as the body's value.
            var booked = new AirResult { Supplier = En_Provider.TravelPortNDC.ToString(), OrderID = "ORD42", TotalPrice = 1250m };
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), booked);

            bool ticketed = global::ObbeMex.AirServiceWS.BookTicket();

            // Waits for the single request the payment step sent and unpacks its path and body.
            var (path, body, _) = await served;
            Assert.True(ticketed);
            Assert.Equal("/payment/reservationworkbench/ORD42/payments", path);
            Assert.Contains("\"value\":1250", body);
        }
    
        [Fact]
        public async Task Ticketing_a_UR_booking_keeps_the_ticket_numbers_on_the_sessions_travellers()
        {
            using var listener = new TestListener();
            // Two Ticketing elements, each tied to a traveller by TravelerRefNumber 1 or 2.
            var served = listener.Answer("<OTA_AirBookRS xmlns=\"http://www.opentravel.org/OTA/2003/05\"><AirReservation><Ticketing TravelerRefNumber=\"1\" TicketDocumentNbr=\"2291234567\"/>"
                + "<Ticketing TravelerRefNumber=\"2\" TicketDocumentNbr=\"2291234568\"/></AirReservation></OTA_AirBookRS>", "text/xml");
            Settings(("URAirlines_URL", listener.Url));
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Supplier = En_Provider.URAirlines.ToString(), PNRNo = "UR1" });
            // ReferenceNo values match the reply's TravelerRefNumber, which is how each ticket
            // number is expected to land on its traveller.
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), new PassengerDetailsRequest
            {
                PassengerDetails = new List<PassengerDetails> { new PassengerDetails { ReferenceNo = "1" }, new PassengerDetails { ReferenceNo = "2" } }
            });

            // BookTicket takes no arguments; it works from the supplier and PNR seeded in the
            // session above.
            Assert.True(global::ObbeMex.AirServiceWS.BookTicket());

            // The PNR UR1 appears in the request as a booking reference.
            Assert.Contains("<BookingReferenceID Type='14' ID='UR1'/>", (await served).Body);
            var kept = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
            // Read back from the session, in traveller order, to show the numbers were saved
            // there.
            Assert.Equal(new[] { "2291234567", "2291234568" }, kept.PassengerDetails.Select(p => p.eTicketNumber));
        }

        [Fact]
        public async Task Ticketing_a_booking_over_the_JSON_convention_saves_the_replys_ticket_numbers_on_the_bookings_travellers()
        {
            using var listener = new TestListener();
            // JSON reply for the Cockpit provider: two ticket numbers, in traveller order.
            var served = listener.Answer("{\"AirResult\":{\"PNRNo\":\"CP1\"},\"PassengerDetails\":[{\"eTicketNumber\":\"1761234567\"},{\"eTicketNumber\":\"1761234568\"}]}", "application/json");
            Settings(("Cockpit_URL", listener.Url), ("BackOffice_Provider", ""));
            // Serves booking 5, with the session's PNR, and its two traveller rows, and records
            // each SQL statement it receives.
            using var sql = new SqlServerListener(new BookMaster { BookingId = 5, PNRNo = "CP1", PaymentType = "PrePaid" },
                new BookPaxDetails { PaxId = 1, BookingId = 5, FirstName = "ANN" }, new BookPaxDetails { PaxId = 2, BookingId = 5, FirstName = "BOB" }).ForDataLayer();
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Supplier = En_Provider.Cockpit.ToString(), PNRNo = "CP1" });
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), new PassengerDetailsRequest
            {
                PassengerDetails = new List<PassengerDetails> { new PassengerDetails { FirstName = "ANN" }, new PassengerDetails { FirstName = "BOB" } }
            });

            // Same entry point as the other ticketing tests; Cockpit is reached through its JSON
            // /BookTicket call.
            Assert.True(global::ObbeMex.AirServiceWS.BookTicket());

            Assert.Equal("/BookTicket", (await served).Path);
            // The reservation page's next step, after a ticketing there.
            Assert.True(global::VALDEDOR.Air.AirBookingsBL.UpdateAirBooking(true));
            // Exactly one statement updates the traveller rows, and that statement also carries
            // the booking update.
            var saved = Assert.Single(sql.Calls, s => s.Sql.Contains("UPDATE [BookPaxDetails]"));
            Assert.Contains("UPDATE [BookMaster]", saved.Sql);
            // each traveller's row with its number (FirstName comes before TicketNo)
            Assert.Equal(new[] { "ANN", "1761234567", "BOB", "1761234568" }, saved.Values.Values.Where(v => v is "ANN" or "BOB" or "1761234567" or "1761234568"));
        }

        /// <summary>
        /// Two failure shapes: an HTTP 500 with an empty object, and a 200 whose body reports an
        /// Error.
        /// </summary>
        [Theory]
        [InlineData(500, "{}")]
        [InlineData(200, "{\"Error\":\"No seats\"}")]
        public async Task A_basket_flight_whose_ticketing_fails_is_not_confirmed_as_a_success(int status, string reply)
        {
            using var listener = new TestListener();
            // Sets the status on the response before the body is written.
            var served = listener.Answer((context, body) => { context.Response.StatusCode = status; return reply; }, "application/json");
            Settings(("Cockpit_URL", listener.Url));
            // No rows are served, but statements are still recorded.
            using var sql = new SqlServerListener().ForDataLayer();
            global::ZentaVik.ConfigurationAccessor.Configure(new Microsoft.Extensions.Configuration.ConfigurationBuilder().Build());
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new global::MELTAFEN.Models.vw_PortalSettings() };
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), new global::TalviNex.TripBasket.TripBasket
            {
                // A basket with one flight service, so confirmation sends a ticketing request, as
                // the /BookTicket path check below shows.
                ListTripBasketService = new List<global::TalviNex.TripBasket.TripBasketServiceList> { new global::TalviNex.TripBasket.TripBasketServiceList { ServiceType = En_BookingType.Flight.ToString() } }
            });
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Supplier = En_Provider.Cockpit.ToString(), PNRNo = "CP1" });

            string confirmed = global::VALDEDOR.TripBasketBL.ConfirmationProcessing(true);

            Assert.Equal("/BookTicket", (await served).Path);
            // Any result other than "Success" passes.
            Assert.NotEqual("Success", confirmed);
        }

        [Fact]
        public void A_corporate_travellers_basket_flight_whose_ticketing_fails_is_kept_as_an_order()
        {
            using var listener = new TestListener();
            // Discarded: only the SQL that the failure leaves behind is checked.
            _ = listener.Answer((context, body) => { context.Response.StatusCode = 500; return "{}"; }, "application/json");
            Settings(("Cockpit_URL", listener.Url));
            using var sql = new SqlServerListener().ForDataLayer();
            global::ZentaVik.ConfigurationAccessor.Configure(new Microsoft.Extensions.Configuration.ConfigurationBuilder().Build());
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new global::MELTAFEN.Models.vw_PortalSettings() };
            NewSession();
            // Marks the request as a corporate traveller's; the flag is stored as the string
            // "true".
            HttpContextHelper.Current.Session.SetString(En_Session.IsCorporateTravelerRequest.ToString(), "true");
            SessionHelper.SetObjectAsJson(En_Session.TripBasket.ToString(), new global::TalviNex.TripBasket.TripBasket
            {
                ListTripBasketService = new List<global::TalviNex.TripBasket.TripBasketServiceList> { new global::TalviNex.TripBasket.TripBasketServiceList { ServiceType = En_BookingType.Flight.ToString() } }
            });
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult
            {
                Supplier = En_Provider.Cockpit.ToString(), PNRNo = "CP1", PriceInfo = new PriceInfo[0],
                AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureLocation = "DXB", ArrivalLocation = "KHI", FlightDetails = new List<FlightDetails> { new FlightDetails { AirlineCode = "FZ" } } } }
            });
            // One adult traveller, stored under both the details and the passengers session
            // entries.
            var travellers = new PassengerDetailsRequest { PassengerDetails = new List<PassengerDetails> { new PassengerDetails { FirstName = "ANN", SurName = "LEE", Type = En_PaxType.ADT } } };
            SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), travellers);
            SessionHelper.SetObjectAsJson(En_Session.Passengers.ToString(), travellers);

            global::VALDEDOR.TripBasketBL.ConfirmationProcessing(true);

            // Exactly one booking insert, and the PNR CP1 is among its values.
            Assert.Contains("CP1", Assert.Single(sql.Calls, s => s.Sql.Contains("INSERT INTO [BookMaster]")).Values.Values);
        }

        [Fact]
        public async Task Booking_a_FlyDubai_result_sends_the_passengers_to_its_ConnectPoint_reservation_service()
        {
            using var listener = new TestListener();
            var served = listener.Answer("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><SummaryPNRResponse xmlns=\"http://tempuri.org/\"><SummaryPNRResult>"
                + "<Exceptions><ExceptionInformation><ExceptionSource>FZ</ExceptionSource><ExceptionCode>0</ExceptionCode><ExceptionDescription>OK</ExceptionDescription></ExceptionInformation></Exceptions>"
                + "</SummaryPNRResult></SummaryPNRResponse></s:Body></s:Envelope>", "text/xml");
            Settings(("Fz_ReservationURL", listener.Url), ("Currency_Default", "AED"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<global::MELTAFEN.Models.vw_PortalSettings> { new global::MELTAFEN.Models.vw_PortalSettings { Phone = "+971 4 1234567", CountryCode = "AE" } };
            NewSession();
            // The ConnectPoint login travels in the search kept in the session.
            SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch { fz = new fzCredential { LoginName = "agent", LoginPwd = "pw", SecurityGUID = "G1" } });
            // Fare info id 77 must reappear in the request as FareInformationID.
            var leg = new AirResultFromTo { fzFareInfoId = 77, FlightDetails = new List<FlightDetails> { new FlightDetails { ArrivalDateTime = new System.DateTime(2030, 5, 1, 12, 0, 0) } } };
            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), new AirResult { Supplier = En_Provider.FlyDubai.ToString(), AirResultFromTo = new List<AirResultFromTo> { leg } });
            var passengers = new PassengerDetailsRequest
            {
                Email = "a@b.c", Phone_CountryCode = "971", Phone_AreaCode = "50", Phone_PhoneNumber = "1234567",
                PassengerDetails = new List<PassengerDetails> { new PassengerDetails { Type = En_PaxType.ADT, FirstName = "ALI", SurName = "HASSAN", Gender = "Male", Title = "Mr", DateOfBirth = new System.DateTime(1990, 1, 1) } }
            };

            // This is booking, not ticketing: the passengers are handed straight to
            // PostPassengerDetails.
            bool booked = global::VALDEDOR.Air.AirBookingsBL.PostPassengerDetails(passengers);

            var (_, body, call) = await served;
            Assert.True(booked);
            // The SOAPAction header names the operation called.
            Assert.Contains("SummaryPNR", call.Headers["SOAPAction"]);
            Assert.Contains("ALI", body);
            Assert.Contains("<FareInformationID>77</FareInformationID>", body);
        }
    
        [Fact]
        public async Task A_seat_map_for_a_supplier_without_an_adapter_is_asked_at_its_JSON_url_and_added_to_the_result()
        {
            using var listener = new TestListener();
            // The reply's BaggageDetails value is what the test expects to be copied onto the
            // result.
            var served = listener.Answer("{\"AirResult\":{\"BaggageDetails\":\"12A 12B\"}}", "application/json");
            Settings(("Jazeera_URL", listener.Url));
            NewSession();
            // A Jazeera result with nothing else set; only its URL setting is pointed at the
            // listener.
            var result = new AirResult { Supplier = En_Provider.Jazeera.ToString() };

            // The test checks the very result object it passed in.
            global::VALDEDOR.Air.AirBookingsBL.AddSeatMap(result);

            Assert.Equal("/SeatMap", (await served).Path);
            Assert.Equal("12A 12B", result.BaggageDetails);
        }

        /// <summary>A request of no user group, with CommonBL's content root (it prepares its upload folders once, when first used).</summary>
        private static void NewPricingSession()
        {
            NewSession();
            // The content root is a temp folder with a trailing separator.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valdedor-air") + System.IO.Path.DirectorySeparatorChar });
        }

        /// <summary>
        /// Three operations on the same fee of 10 give three expected totals: 220 for -, 295 for %
        /// and 205 for -%.
        /// </summary>
        [Theory]
        [InlineData("-", 220)]
        [InlineData("%", 295)]
        [InlineData("-%", 205)]
        public void A_sub_agent_fee_on_a_PNR_of_two_fare_lines_totals_both_lines(string operation, decimal total)
        {
            NewPricingSession();
            // Two fare lines: SRC at 100 with PaxQty 2, and YTH at 50 with PaxQty 1.
            SessionHelper.SetObjectAsJson(En_Session.ObjAirResult.ToString(), new AirResult
            {
                PriceInfo = new[] { new PriceInfo { PaxType = "SRC", TotalPrice = 100m, PaxQty = 2 }, new PriceInfo { PaxType = "YTH", TotalPrice = 50m, PaxQty = 1 } }
            });

            // Reads the fare lines from the ObjAirResult session entry seeded above.
            AirResult priced = global::VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeeLevelPNR(10m, operation);

            Assert.Equal(total, priced.NetPrice);
            // The fee must also be spread so that the lines' NetPrice values add up to the same
            // total.
            Assert.Equal(total, priced.PriceInfo.Sum(p => p.NetPrice));
        }

        [Fact]
        public void A_percentage_sub_agent_discount_keeps_the_baggage_in_the_total()
        {
            Settings(("MISC_AgentFeeOnBasefare", "0"));
            NewPricingSession();
            // AirSearchResult, not ObjAirResult, is the session entry this level-2 calculation is
            // given.
            SessionHelper.SetObjectAsJson(En_Session.AirSearchResult.ToString(), new AirResult
            {
                TotalBaggageAmt = 30m,
                PriceInfo = new[] { new PriceInfo { PaxType = "ADT", EquivPrice = 100m, PaxQty = 1 } }
            });

            // 10 with "-%" is the 10% discount that the worked total below uses.
            AirResult priced = global::VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeelevel2(10m, 0, "-%");

            // 100 less 10% is 90, plus 30 of baggage
            Assert.Equal(120m, priced.NetPrice);
        }

        [Fact]
        public void A_modification_request_offers_only_the_amendments_meant_for_the_customer()
        {
            // Two active amendments: Refund with sub-agency list "#12#" and
            // IsB2CAllowWithoutLogin, and Change with IsB2CAllowWithLogin.
            using var sql = new SqlServerListener(
                new AmendmentStatusMaster { AmendmentID = 1, AmendmentType = "Refund", IsActive = true, Subagencyids = "#12#", IsB2CAllowWithoutLogin = true },
                new AmendmentStatusMaster { AmendmentID = 2, AmendmentType = "Change", IsActive = true, IsB2CAllowWithLogin = true }).ForDataLayer();
            // A customer id of 2, which is not in Refund's sub-agency list, so only Change is
            // expected.
            NewSession().SetString(En_Session.B2B_SubAgency_CustomerId.ToString(), "2");

            // Only the offered statuses' texts are compared, in order.
            Assert.Equal(new[] { "Change" }, global::VALDEDOR.Air.AmendmentStatusBL.ModificationRequest().Statuslist.Select(s => s.Text));

            // a signed-in retail customer
            NewSession();
            // A retail user in session; again only Change is expected.
            SessionHelper.SetObjectAsJson(En_Session.UserSession.ToString(), new vw_Users { UserId = 5 });

            Assert.Equal(new[] { "Change" }, global::VALDEDOR.Air.AmendmentStatusBL.ModificationRequest().Statuslist.Select(s => s.Text));
        }
    }
}
