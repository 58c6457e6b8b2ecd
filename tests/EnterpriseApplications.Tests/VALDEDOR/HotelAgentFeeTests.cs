/*
 * Checks how an agent fee entered by a consultant is folded into prices held in session: hotel
 * search results, the hotel room request, the insurance product, meet-and-greet results and a
 * PNR's price quote. Each test first calls StartRequest to open a fresh session and reset the
 * shared static portal settings and content root. It then seeds the session values the fee method
 * reads and calls that method with an amount and a mode: "+" adds the amount as a fee, while "F"
 * or "f" treats it as the wanted total. The user group type in session, TAC or SAC, decides
 * whether the result shows up as AgencyFee or SubAgentFee.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.Extensions.Hosting.Internal;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using VALDEDOR.Hotel;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The agent fee a consultant adds on the hotel, insurance and meet-and-greet search and on the PNR kept in session.</summary>
    [Collection("ZentaVik static state")]
    public class HotelAgentFeeTests
    {
        /// <summary>
        /// Called first in every test. It starts a new session and replaces ST_PORTAL_SETTINGS with
        /// an empty list, so no earlier test's portal rows leak in. It also seeds one hotel result
        /// with original price 100, original service fee 20, gross fee 5, markup 2, auto discount 1
        /// and manual discount 3.
        /// </summary>
        private static void StartRequest(string groupType)
        {
            SessionContext.Start();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-hotel") + Path.DirectorySeparatorChar });
            // In these tests a TAC group gets the fee as AgencyFee and a SAC group gets it as
            // SubAgentFee.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), new UserGroup { GroupType = groupType });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.HotelSearchResult.ToString(), new List<Hotel_Search_Result>
            {
                new Hotel_Search_Result { OrignalPrice = 100m, OrignalSereviceFee = 20m, GrossServiceFee = 5m, MarkupFee = 2m, AutoDiscount = 1m, ManualDiscount = 3m },
            });
        }

        [Fact]
        public void Consultant_fee_rebuilds_the_service_fee_from_its_parts_and_drops_the_manual_discount()
        {
            StartRequest(En_UserGroupType.TAC.ToString());

            // Mode "+" adds 10 to the only seeded result, which is why index 0 is read.
            Hotel_Search_Result hotel = HotelAgentFeeBL.AddAgentfeeInResultlist(10m, "+")[0];

            Assert.Equal(10m, hotel.AgencyFee);
            Assert.Equal(0m, hotel.ManualDiscount);
            // The service fee comes out at 16 instead of the original 20. The price of 116 is the
            // original 100 plus that 16.
            Assert.Equal(16m, hotel.SereviceFee);
            Assert.Equal(116m, hotel.PriceFrom);
        }

        [Fact]
        public void Sub_agent_fee_is_added_to_the_original_price_and_service_fee()
        {
            StartRequest(En_UserGroupType.SAC.ToString());

            Hotel_Search_Result hotel = HotelAgentFeeBL.AddAgentfeeInResultlist(10m, "+")[0];

            Assert.Equal(10m, hotel.SubAgentFee);
            // 130 is the original price 100, plus the original service fee 20, plus the fee of 10.
            Assert.Equal(130m, hotel.PriceFrom);
        }

        [Fact]
        public void Sub_agent_fixed_total_over_two_rooms_records_the_whole_difference_as_the_fee()
        {
            StartRequest(En_UserGroupType.SAC.ToString());
            // Two rooms are stored so the test can show the fee is not split or multiplied per
            // room.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), new Hotel_RoomDetail_Result { RoomList = new List<RoomDetail> { new RoomDetail(), new RoomDetail() } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Hotel_Search_RQ.ToString(), new Hotel_Search_RQ { Selected_NetTotal = 440m, RoomDetail = new List<Room> { new Room(), new Room() } });

            // Mode "F" reads 500 as the wanted total rather than a fee. Against the stored net
            // total of 440, the fee is 60 for the whole stay, and the net total becomes 500.
            Hotel_Search_RQ request = HotelAgentFeeBL.AddAgentfeeInGuestlist(500m, "F");

            Assert.Equal(60m, request.Selected_SubAgentFee);
            Assert.Equal(500m, request.Selected_NetTotal);
        }

        [Fact]
        public void A_lowercase_fixed_price_sets_the_consultants_agency_fee_and_drops_the_manual_discount()
        {
            StartRequest(En_UserGroupType.TAC.ToString());
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), new Ins_Search_RQ { NumberOfAdult = 1, SelectedProduct = new Ins_Selected_Product { OrignalPrice = 550m, ManualDiscount = 5m } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.MEET_GREET_RESULT.ToString(), new List<MeetGreet_Search_Result> { new MeetGreet_Search_Result { OriginalTotalBasePrise = 120m, ManualDiscount = 3m } });

            // Lowercase "f" is taken as the fixed mode too. Insurance priced at 550 and asked at
            // 600 gives a fee of 50, and meet-and-greet at 120 asked at 150 gives 30; each manual
            // discount is cleared to 0.
            Ins_Selected_Product insurance = global::VALDEDOR.Insurance.SubAgentFeeBL.AgentFeeInTravellers(600m, "f").SelectedProduct;
            MeetGreet_Search_Result meetGreet = global::VALDEDOR.MeetGreet.SubAgentFeeBL.AgentFeeInResult(150m, "f")[0];

            Assert.Equal((50m, 0m, 600m), (insurance.AgencyFee, insurance.ManualDiscount, insurance.Price));
            Assert.Equal((30m, 0m, 150m), (meetGreet.AgencyFee, meetGreet.ManualDiscount, meetGreet.TotalBasePrice));
        }

        [Fact]
        public void Sub_agent_fixed_total_on_a_pnr_spreads_the_difference_over_every_passenger()
        {
            StartRequest(En_UserGroupType.SAC.ToString());
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.CommomInfo.ToString(), new global::TalviNex.SabreWebservices.AirResult { PriceInfo = new[]
            {
                new global::TalviNex.SabreWebservices.PriceInfo { PaxType = "ADT", PaxQty = 2, TotalPrice = 500m },
                new global::TalviNex.SabreWebservices.PriceInfo { PaxType = "CNN", PaxQty = 1, TotalPrice = 400m },
            } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.PriceQuoteResult_NT.ToString(), new global::TalviNex.SabreWebservices.Air.PNR_info { PQ_List = new List<global::TalviNex.SabreWebservices.Air.PQ>
            {
                new global::TalviNex.SabreWebservices.Air.PQ { PaxType = "ADT", PaxQty = 2, Total = 500m },
                new global::TalviNex.SabreWebservices.Air.PQ { PaxType = "CNN", PaxQty = 1, Total = 400m },
            } });

            // The current total is 2 × 500 + 1 × 400 = 1400, so the wanted 1700 leaves 300, which
            // is 100 for each of the three passengers. Each row's net total is (fare + fee) ×
            // quantity: 2 × 600 = 1200 for the adults and 1 × 500 for the child.
            var rows = global::VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeeLevelPNRATM(1700m, "F").PQ_List;

            Assert.Equal((100m, 1200m), (rows[0].SubAgentFee, rows[0].NetTotal));
            Assert.Equal((100m, 500m), (rows[1].SubAgentFee, rows[1].NetTotal));
        }

        [Fact]
        public void Consultant_fixed_total_on_a_pnr_still_charges_the_adult_listed_after_a_fee_free_infant()
        {
            StartRequest(En_UserGroupType.TAC.ToString());
            // With this setting on, the infant row takes no fee, so the whole difference falls on
            // the adults even though the infant is listed first in both lists.
            ObbeMex.ObbeMexTestContext.Settings(("MISC_DisableSFforInfant", "1"));
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.CommomInfo.ToString(), new global::TalviNex.SabreWebservices.AirResult { PriceInfo = new[]
            {
                new global::TalviNex.SabreWebservices.PriceInfo { PaxType = "ITF", PaxQty = 1, TotalPrice = 100m },
                new global::TalviNex.SabreWebservices.PriceInfo { PaxType = "ADT", PaxQty = 2, TotalPrice = 500m },
            } });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.PriceQuoteResult_NT.ToString(), new global::TalviNex.SabreWebservices.Air.PNR_info { PQ_List = new List<global::TalviNex.SabreWebservices.Air.PQ>
            {
                new global::TalviNex.SabreWebservices.Air.PQ { PaxType = "ITF", PaxQty = 1, Total = 100m },
                new global::TalviNex.SabreWebservices.Air.PQ { PaxType = "ADT", PaxQty = 2, Total = 500m },
            } });

            // 1300 wanted against 1100: 100 for each adult, none for the infant.
            var adult = global::VALDEDOR.Air.AirSubAgentFeeBL.CalculateAgentFeeLevelPNRATM(1300m, "F").PQ_List[1];
            // The fee is also written back onto the matching fare in the CommomInfo session value,
            // so the adult fare read here carries it too.
            var adultFare = STPSessionHelper.SessionHelper.GetObjectFromJson<global::TalviNex.SabreWebservices.AirResult>(En_Session.CommomInfo.ToString()).PriceInfo[1];

            Assert.Equal((100m, 1200m), (adult.AgencyFee, adult.NetTotal));
            Assert.Equal(100m, adultFare.AgencyFee);
        }
    }
}
