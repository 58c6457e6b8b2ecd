/*
 * Covers two steps of the hotel search: matching supplier results to the city's hotel registry,
 * and pricing room rates with service fee, VAT and rounding, including a room fetch from two
 * suppliers. StartRequest opens a fresh session, applies the given settings and installs one
 * portal settings row in language 1, so each test builds its own static state. The database rows
 * each test needs are then served by a SqlServerListener. The fee tests put the search request and
 * room detail in session, call ApplyServiceFee2, and read the priced objects back from session,
 * where the method writes its results.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting.Internal;
using STPSessionHelper;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Model;
using VALDEDOR.Hotel;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The hotel search's registry matching and the room step's service fees, with the portal database at a SQL Server listener.</summary>
    [Collection("ZentaVik static state")]
    public class HotelSearchTests
    {
        /// <summary>
        /// Called first in each test. It creates a new one-row portal settings list; tests that
        /// change portal settings edit that row afterwards, so the order of calls matters.
        /// </summary>
        private static void StartRequest(params (string Key, string Val)[] settings)
        {
            SessionContext.Start();
            ObbeMex.ObbeMexTestContext.Settings(settings);
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-hotel") + Path.DirectorySeparatorChar });
        }

        [Fact]
        public void Registry_matching_keeps_an_unmatched_offer_of_the_same_price_and_no_hotel_takes_another_hotels_gallery()
        {
            StartRequest(("IcePortal_Active", "1"));
            // The city's registry: hotel 77 has a gallery but no offer in this search, hotel 78 is DOTW's D1.
            using var sql = new SqlServerListener(new Usp_GiataHotelByCityIdResult { Id = 1, GiataHotelId = 77, HotelName = "Sea View", IcePortal_image = "http://img.test/77.jpg" },
                new Usp_GiataHotelByCityIdResult { Id = 2, GiataHotelId = 78, HotelName = "Palm", DOTW = "#D1#" }).ForDataLayer();
            // Both results share city 5 and price 100, and only D1 is in a registry row's DOTW
            // list, "#D1#". X9 is therefore the unmatched offer of the same price that must not be
            // dropped.
            var matched = new Hotel_Search_Result { SequenceNo = "D1", PriceFrom = 100m, HotelcityId = 5, Images = new List<string>() };
            var other = new Hotel_Search_Result { SequenceNo = "X9", PriceFrom = 100m, HotelcityId = 5, Images = new List<string>() };

            // The matched result is updated in place, so the asserts read it through the original
            // variable.
            List<Hotel_Search_Result> result = HotelSearchBL.GiatahotelId(new List<Hotel_Search_Result> { matched, other });

            Assert.Equal(2, result.Count);
            Assert.Contains(other, result);
            Assert.Equal(78, matched.GiataHotelId);
            // Hotel 78 has no IcePortal image. Hotel 77's gallery must not be copied onto D1, even
            // with IcePortal_Active on.
            Assert.Null(matched.ImageData);
        }

        [Fact]
        public void Room_fees_reach_the_booking_from_the_chosen_rate_with_only_the_agencys_own_rules()
        {
            StartRequest();
            // VAT is on for the company, with no VAT supplier named in the portal settings.
            SessionHelper.SetObjectAsJson(En_Session.CompanyVatDetail.ToString(), new VATDetail { IsVatActive = true, VatRate = 5m });
            // Agency 1 is not in rule 2's "#12#" list, so only the general fee of 10 applies.
            HttpContextHelper.Current.Session.SetString(En_Session.AgencyId.ToString(), "1");
            // A fee of 10 for everyone and one of 20 for agency 12 alone.
            using var sql = new SqlServerListener(new Hotel_ServiceRule { ServiceRuleId = 1, IsActive = true, SFType = "GrossServiceFee", AppliedTo_Type = "General", Amount = 10m, IsRetain = true },
                new Hotel_ServiceRule { ServiceRuleId = 2, IsActive = true, SFType = "GrossServiceFee", AppliedTo_Type = "Customer", AppliedTo_List = "#12#", Amount = 20m, IsRetain = true }).ForDataLayer();
            // The double room's first rate (100) is the chosen one; its second rate costs 150.
            SessionHelper.SetObjectAsJson(En_Session.SearchParams.ToString(), new Hotel_Search_RQ { CheckInDate = DateTime.Today.AddDays(30),
                RoomDetail = new() { new Room { Room_BookingDetail = new Room_BookingDetail { Selected_RoomTypeCode = "DBL", Selected_RateBasisId = 1 } } } });
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), new Hotel_RoomDetail_Result { HotelDetail = new Hotel_Search_Result { ServiceType = "ViaCom" },
                RoomList = new List<RoomDetail> { new RoomDetail { RoomTypeList = new List<RoomType> { new RoomType { RoomTypeCode = "DBL",
                    RateBasisList = new List<RateBasis> { new RateBasis { RateBasisId = 1, Price = 100m }, new RateBasis { RateBasisId = 2, Price = 150m } } } } } } });

            // ApplyServiceFee2 prices the rates in HotelRoomDetail and carries the chosen rate's
            // figures into SearchParams, where they are read back below.
            HotelServiceRuleBL.ApplyServiceFee2();

            Hotel_Search_RQ search = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.SearchParams.ToString());
            Room_BookingDetail chosen = search.RoomDetail[0].Room_BookingDetail;
            // 100 + 10 = 110. The company's 5% VAT adds nothing to the net price here, and the
            // unchosen 150 rate plays no part.
            Assert.Equal((100m, 10m, 110m), (chosen.Selected_RateBasis_OrginalPrice, chosen.Selected_RateBasis_ServiceFee, chosen.Selected_RateBasis_NetPrice));
            // With a single room, the selected net total equals that room's net price of 110.
            Assert.Equal(110m, search.Selected_NetTotal);
        }

        [Fact]
        public void A_rate_that_rounds_down_ends_at_the_rounded_price()
        {
            StartRequest(("Currency_RoundOffDecimalDigit_IsActive", "1"), ("Currency_DecimalDigit_Format", "0"));
            // The setting "0" with rounding active rounds net prices to whole units.
            using var sql = new SqlServerListener(new Hotel_ServiceRule { ServiceRuleId = 1, IsActive = true, SFType = "GrossServiceFee", AppliedTo_Type = "General", Amount = 10m, IsRetain = true }).ForDataLayer();
            // The room has no booking detail, so only the rate inside HotelRoomDetail is checked,
            // not a chosen rate.
            SessionHelper.SetObjectAsJson(En_Session.SearchParams.ToString(), new Hotel_Search_RQ { CheckInDate = DateTime.Today.AddDays(30), RoomDetail = new() { new Room() } });
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), new Hotel_RoomDetail_Result { HotelDetail = new Hotel_Search_Result { ServiceType = "ViaCom" },
                RoomList = new List<RoomDetail> { new RoomDetail { RoomTypeList = new List<RoomType> { new RoomType { RateBasisList = new List<RateBasis> { new RateBasis { Price = 100.3m } } } } } } });

            HotelServiceRuleBL.ApplyServiceFee2();

            // 100.3 + 10 = 110.3 rounds to 110: the fee gives up the 0.3.
            RateBasis rate = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString()).RoomList[0].RoomTypeList[0].RateBasisList[0];
            Assert.Equal((110m, 9.7m), (rate.NetPrice, rate.ServiceFee));
        }

        [Fact]
        public async Task Multi_supplier_rooms_get_vat_per_night_only_from_the_vat_supplier()
        {
            // Two listeners stand in for the two suppliers' room endpoints, each answering with
            // one night at 110.
            using var dotw = new TestListener();
            using var rack = new TestListener();
            // Each supplier sells one night at 110; only DOTW is a VAT supplier, so only its night has VAT (10%) in it.
            string Rooms(string supplier) => Newtonsoft.Json.JsonConvert.SerializeObject(new Hotel_RoomDetail_Result { HotelDetail = new Hotel_Search_Result { ServiceType = supplier },
                RoomList = new List<RoomDetail> { new RoomDetail { RoomTypeList = new List<RoomType> { new RoomType { RateBasisList = new List<RateBasis> { new RateBasis { Price = 110m, DayPrice_List = new List<DayPrice> { new DayPrice { DatePrice = 110m } } } } } } } } });
            // Task.WhenAll completes only once both listeners have been called, which shows
            // GetHotelDetails asks each supplier.
            var served = Task.WhenAll(dotw.Answer(Rooms("DOTW"), "application/json"), rack.Answer(Rooms("HotelRack"), "application/json"));
            StartRequest(("Giata_IsActive", "1"), ("DOTW_URL", dotw.Url), ("HotelRack_URL", rack.Url));
            // These lines edit the row StartRequest created, so they must come after it.
            OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_Is_Apply_SF_From_ResultPage = true;
            OBVATOStaticData.ST_PORTAL_SETTINGS[0].VAT_Supplier = "DOTW";
            using var sql = new SqlServerListener().ForDataLayer();
            SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), new UserGroup { GroupType = "TAC" });
            SessionHelper.SetObjectAsJson(En_Session.SaveVATDetail.ToString(), new VATDetail { IsVatActive = true, VatRate = 10m });

            // Each of the two search results names one supplier, so rooms are fetched from both.
            HotelSearchBL.GetHotelDetails(new Hotel_Search_RQ { RoomDetail = new() { new Room() } }, new List<Hotel_Search_Result> { new Hotel_Search_Result { ServiceType = "DOTW" }, new Hotel_Search_Result { ServiceType = "HotelRack" } });

            await served;
            var results = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.Rooms_Hotel.ToString()).hotel_RoomDetail_Results;
            // Neither night is raised: the 10% is not added on top of DOTW's 110, and it is not
            // applied to HotelRack's 110.
            Assert.Equal(new[] { 110m, 110m }, results.Select(r => r.RoomList[0].RoomTypeList[0].RateBasisList[0].DayPrice_List[0].DatePrice));
        }
    }
}
