using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;
using VALDEDOR.Hotel;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>Hotel booking steps: blocking the chosen room at the supplier GTA_URL names (a listener on 127.0.0.1), and the cheapest price under a result filter.</summary>
    [Collection("ObbeMex")]
    public class HotelBookingTests
    {
        [Fact]
        public async Task BlockRoomsSendsTheRoomsAndWritesTheSupplierAnswerOntoThem()
        {
            using var listener = new TestListener();
            // The canned reply holds one blocked room with a rate of 412.5. The test expects these
            // fields to be written onto the request's own room.
            var served = listener.Answer("{\"RoomDetail\":[{\"NumberOfAdult\":2,\"Room_BookingDetail\":{\"Selected_RoomTypeCode\":\"DBL\",\"Selected_RateBasis_Price\":412.5,\"CurrentStatus\":\"Blocked\"}}]}", "application/json");
            Settings(("GTA_URL", listener.Url));
            var request = new Hotel_Search_RQ { SearchId = 31, CurrentServiceCode = "GTA", RoomDetail = new() { new Room { NumberOfAdult = 2, Room_BookingDetail = new Room_BookingDetail { Selected_RoomTypeCode = "DBL" } } } };

            HotelBookingBL.GTA_BlockRooms(request);

            // Awaiting the listener's task gives the recorded request, whose path and JSON body
            // show what was posted to the supplier.
            var call = await served;
            Assert.Equal("/BlockRooms", call.Path);
            Assert.Contains("\"SearchId\":31", call.Body);
            Assert.Contains("\"Selected_RoomTypeCode\":\"DBL\"", call.Body);
            // Assert.Single checks that the request still holds exactly one room after the reply
            // is applied.
            Room room = Assert.Single(request.RoomDetail);
            Assert.Equal(412.5m, room.Room_BookingDetail.Selected_RateBasis_Price);
            Assert.Equal("Blocked", room.Room_BookingDetail.CurrentStatus);
        }

        [Fact]
        public void UpdateHotelBookingSavesTheBookingWithTheSupplierCodeOfEachRoom()
        {
            Settings(("BackOffice_Provider", ""));
            // The listener serves booking 7 and one passenger row for it; these are the rows the
            // update is asserted to change.
            using var sql = new SqlServerListener(new BookMaster { BookingId = 7, PaymentType = "PrePaid" }, new BookPaxDetails { PaxId = 1, BookingId = 7 }).ForDataLayer();
            NewSession();
            // Only the confirmed room's booking code, HB1, is set. The asserts expect it on the
            // passenger row, and on the booking master as " Hotel (HB1)" with its leading space.
            SessionHelper.SetObjectAsJson(En_Session.Search_RQ.ToString(), new Hotel_Search_RQ { RoomDetail = new() { new Room { Room_BookingDetail = new Room_BookingDetail { Confirm_Status = true, Confirm_BookingCode = "HB1" } } } });
            SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequest.ToString(), new PassengerDetailsRequest { PaymentType = En_PaymentType.PrePaid });
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail_Result.ToString(), new Hotel_RoomDetail_Result { HotelDetail = new Hotel_Search_Result() });
            SessionHelper.SetObjectAsJson(En_Session.BookId.ToString(), new BookMaster { BookingId = 7, PaymentType = "PrePaid" });

            // UpdateHotelBooking takes no arguments, so it works from the session entries stored
            // above; each must be set before the call.
            Assert.True(HotelBookingBL.UpdateHotelBooking());

            Assert.Contains(sql.Calls, c => c.Sql.Contains("UPDATE [BookPaxDetails]") && c.Values.ContainsValue("HB1"));
            Assert.Contains(sql.Calls, c => c.Sql.Contains("UPDATE [BookMaster]") && c.Values.ContainsValue(" Hotel (HB1)"));
        }

        [Fact]
        public void AHotelBookingThatFailsToSaveIsNotReportedAsOrdered()
        {
            Settings(("BackOffice_Provider", ""));
            using var sql = new SqlServerListener().ForDataLayer();
            NewSession();
            // ST_PORTAL_SETTINGS is static, so this one-row list replaces whatever an earlier test
            // left there.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings() };
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-hotel") + Path.DirectorySeparatorChar });
            // A destination without its country (no comma) fails the save before the commit.
            SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), new Hotel_Search_RQ { Destination = "Dubai", RoomDetail = new() { new Room { Room_BookingDetail = new Room_BookingDetail { Confirm_Status = true, Confirm_BookingCode = "HB1" } } } });
            SessionHelper.SetObjectAsJson(En_Session.RoomDetail.ToString(), new Hotel_RoomDetail_Result { HotelDetail = new Hotel_Search_Result(), RoomList = new() });
            SessionHelper.SetObjectAsJson(En_Session.guestBookingModel.ToString(), new PassengerDetailsRequest { PaymentType = En_PaymentType.PrePaid, PassengerDetails = new() { new PassengerDetails { FirstName = "Omar", SurName = "Haddad" } } });

            // Because the save fails, ConfirmOrdering must return false rather than report the
            // booking as ordered.
            Assert.False(HotelBookingBL.ConfirmOrdering());
        }

        [Fact]
        public async Task VoidOfTwoGuestsTakesEachGuestsVatOnItsOwnFareAndCountsItOnce()
        {
            using var listener = new TestListener();
            // The supplier's cancel reply is the plain text Success, which VoidBookingJobs is
            // expected to return unchanged.
            var served = listener.Answer("Success");
            Settings(("HotelRack_URL", listener.Url));
            // Two guests at 200 with VAT at 15%: each reversal is -200 and -30 VAT, -460 in all.
            // Their ids stay clear of the keys the listener gives the refund's new rows (1 and 2).
            using var sql = new SqlServerListener(new BookMaster { BookingId = 9, Supplier = "HotelRack", SearchId = 1, UCCF_Payment = 0m, UserId = 1 },
                new BookPaxDetails { PaxId = 5, BookingId = 9, BaseFare = 200m, Total = 200m, VATRate = 15m, Hotel_BookingCode = "HR1" },
                new BookPaxDetails { PaxId = 6, BookingId = 9, BaseFare = 200m, Total = 200m, VATRate = 15m, Hotel_BookingCode = "HR1" }).ForDataLayer();
            NewSession();

            // The booking's Supplier is HotelRack, so the cancel call is expected at HotelRack_URL
            // under /CancelBooking.
            Assert.Equal("Success", HotelBookingBL.VoidBookingJobs(9));

            Assert.Equal("/CancelBooking", (await served).Path);
            // Single also checks that the refund writes exactly one new booking master row, even
            // though there are two guests.
            var insert = sql.Calls.Single(c => c.Sql.Contains("INSERT INTO [BookMaster]"));
            // Group 1 captures the insert's column list and group 2 its values list. The lazy
            // [\s\S]*? lets the match run across line breaks between the two.
            Match row = Regex.Match(insert.Sql, @"INSERT INTO \[BookMaster\] \(([^)]*)\)[\s\S]*?VALUES \(([^)]*)\)");
            // The value at the same position as [NetAmount] in the column list is its parameter
            // name. With the @ removed, that name keys the recorded values.
            string parameter = row.Groups[2].Value.Split(", ")[Array.IndexOf(row.Groups[1].Value.Split(", "), "[NetAmount]")];
            Assert.Equal(-460m, Convert.ToDecimal(insert.Values[parameter.TrimStart('@')]));
        }

        [Fact]
        public void CountryCodeIsLookedUpByTheCountrysName()
        {
            using var sql = new SqlServerListener(new Country { CountryId = 1, LanguageId = 1, CountryName = "India", CountryCode = "IN" }).ForDataLayer();
            NewSession();
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-hotel") + Path.DirectorySeparatorChar });

            // The leading space in " India" does not reach the query; the assert below expects the
            // parameter value "India".
            Assert.Equal("IN", HotelCommonBL.Fetch_CountryCode(" India"));
            // The listener answers with every row, so the lookup's column is read from its statement.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("[CountryName] = @") && c.Values.ContainsValue("India"));
        }

        [Fact]
        public void TheManualBookingGridWithoutDateFiltersListsEveryBookingUnderAnyCulture()
        {
            using var sql = new SqlServerListener(new sp_GetAllManualHotelRecordResult { BookingId = 4, HotelName = "Palm", BookDate = DateTime.Today }).ForDataLayer();
            NewSession();
            global::ZentaVik.HostEnvironmentAccessor.Configure(new Microsoft.Extensions.Hosting.Internal.HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-hotel") + Path.DirectorySeparatorChar });
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The thread's current culture is saved, set to en-US for the call, and restored in
            // finally so later tests do not run under it.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // All nine filter arguments are left at default, so no date or other filter
                // applies, and the one served row must count as records 1.
                var grid = HotelMasterBL.FetchManualHotelBookingRecordData(new GridSettings { PageIndex = 1, PageSize = 10 }, default, default, default, default, default, default, default, default);

                Assert.Contains("\"records\":1", Newtonsoft.Json.JsonConvert.SerializeObject(grid.Value));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ChainsAreLookedUpByEachWholeCodeOfTheList()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            NewSession();

            // Each code has to reach the statement as its own whole parameter value, as the assert
            // below checks for both HIL and MAR.
            HotelCommonBL.FetchChainsByCodes(new List<string> { "HIL", "MAR" });

            // The listener answers with every row, so the codes the lookup matches are read from its statement.
            Assert.Contains(sql.Calls, c => c.Sql.Contains("FROM [HotelChain]") && c.Values.ContainsValue("HIL") && c.Values.ContainsValue("MAR"));
        }

        [Fact]
        public void TheCancellationPriceIsTheChargeNotTheBookedTotal()
        {
            Settings(("Currency_DecimalDigit_Format", "0.00"));
            NewSession();

            // The result is the 25.5 charge formatted to two decimals, not the 400 booked total.
            // Decimal equality ignores scale, so 25.50 and 25.5 compare equal.
            Assert.Equal(25.50m, HotelBookingBL.CancellationPrice(400m, 25.5m));
        }

        [Fact]
        public void ADotwCodeWithoutACountryRowInTheLanguageGivesNoSupplierName()
        {
            NewSession();
            // ST_Country is static and shared, so the original list is kept here and restored in
            // finally.
            List<Country> countries = OBVATOStaticData.ST_Country;
            // The only row for AE is in language 2; the session's language is 1.
            OBVATOStaticData.ST_Country = new List<Country> { new Country { LanguageId = 2, CountryCode = "AE", DOTW_CountryCode = "AE", HooJooZat_CountryName = "Emirates" } };
            try
            {
                // No Country row matches both code AE and the session's language, so no name comes
                // back.
                Assert.Null(HotelCommonBL.FetchHoojooZatNationality("AE"));
            }
            finally
            {
                OBVATOStaticData.ST_Country = countries;
            }
        }

        [Fact]
        public void FilterMinPriceIsTheCheapestMatchingHotelRoundedToWholeUnits()
        {
            var hotels = new List<Hotel_Search_Result>
            {
                new Hotel_Search_Result { HotelName = "A", Refundable = true, PriceFrom = 180.6m },
                new Hotel_Search_Result { HotelName = "B", Refundable = false, PriceFrom = 95m },
                new Hotel_Search_Result { HotelName = "C", Refundable = true, PriceFrom = 240m },
            };

            // The refundable hotels are A at 180.6 and C at 240; the cheapest, 180.6, comes back
            // as the whole number 181.
            Assert.Equal(181, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "refundable"));
            // Only B, at 95, is non-refundable.
            Assert.Equal(95, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "nonrefundable"));
            // A filter name the method does not recognise gives 0, not the cheapest of all hotels.
            Assert.Equal(0, HotelCommonBL.HotelFilterWiseMinPrice(hotels, "inpolicy-unknown"));
        }
    }
}
