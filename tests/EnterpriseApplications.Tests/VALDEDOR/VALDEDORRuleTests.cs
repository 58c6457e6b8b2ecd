/*
 * Tests business rules that mostly need no seeded data source; a listener supplies a stored rule
 * or row only where one is needed. The rules cover travel-policy checks on flight and hotel
 * results, agent-fee, service-fee and VAT arithmetic on PriceInfo lines, KNET reply decryption,
 * report grouping and supplier-location upload. Most tests call StartRequest first. That opens a
 * fresh session, loads the given settings and points the content root at a per-run temporary
 * folder. The tests then set the portal settings and session entries that the rule reads before
 * calling it.
 */
using System.Data;
using System.Security.Cryptography;
using System.Text;
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.Extensions.Hosting.Internal;
using TalviNex;
using TalviNex.Report;
using TalviNex.SabreWebservices;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Payment;
using VALDEDOR.Report;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>
    /// Rules of the business layer that need no server: travel-policy fare checks, the agent-fee
    /// arithmetic, the KNET reply check and the report grouping. They share the process-wide request and settings.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class VALDEDORRuleTests
    {
        /// <summary>
        /// Each test that calls a rule runs this first: it starts a fresh session and loads the
        /// given key-value settings before the content root is set.
        /// </summary>
        private static void StartRequest(params (string Key, string Val)[] settings)
        {
            SessionContext.Start();
            ObbeMex.ObbeMexTestContext.Settings(settings);
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = ContentRoot });
        }

        /// <summary>
        /// Holds one temporary folder per test run, named with a fresh GUID and ending in a
        /// directory separator so that file names can be appended; every test in the class shares
        /// it.
        /// </summary>
        private static readonly string ContentRoot = Path.Combine(Path.GetTempPath(), "valdedor-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Builds a policy node that is already marked successful and checked, so a test varies
        /// only the attribute, the comparison and the value, written with a leading #.
        /// </summary>
        private static usp_GetTravelPolicyCheckList_ByCorporate_Result Rule(string attribute, string operation, string value) =>
            new usp_GetTravelPolicyCheckList_ByCorporate_Result { Attribute = attribute, Operation = operation, AttributeValue = value, IsSuccess = true, IsChecked = true };

        [Fact]
        public void Fare_rule_LessThan_passes_only_itineraries_cheaper_than_the_limit()
        {
            StartRequest();
            // The limit is strict: 450 is under 500 and passes, while 500 itself fails.
            var rule = Rule(En_CommonAttributes.FareEqualOrLessThan.ToString(), "LessThan", "#500");

            Assert.True(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 450m }));
            Assert.False(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 500m }));
        }

        [Fact]
        public void Fare_rule_with_a_value_that_is_not_a_number_does_not_comply()
        {
            StartRequest();
            // A value that cannot be read as a number makes the rule fail even for a fare of 1;
            // the test expects false, not an exception.
            var rule = Rule(En_CommonAttributes.FareEqualOrLessThan.ToString(), "LessThanOrEqualTo", "#abc");

            Assert.False(rule.CheckAttributeValueForFlight(new AirResult { NetPrice = 1m }));
        }

        [Fact]
        public void Overnight_rule_on_the_recommended_outbound_leaves_the_itinerarys_legs_in_place()
        {
            // The overnight window runs from 22:00 to 06:00 across midnight; the test only checks
            // that applying the rule to a two-leg itinerary removes no leg.
            StartRequest(("TravelPolicy_OverNightFromTime", "22:00:00"), ("TravelPolicy_OverNightToTime", "06:00:00"));
            var itinerary = new AirResult { AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo(), new AirResultFromTo() } };

            Rule(En_CommonAttributes.OverNightAnyOnRecommondedOutbound.ToString(), "=", "#true").CheckAttributeValueForFlight(itinerary);

            Assert.Equal(2, itinerary.AirResultFromTo.Count);
        }

        [Fact]
        public void Fixed_agent_fee_is_added_per_passenger_on_top_of_the_rebuilt_service_fee()
        {
            StartRequest();
            // The list is emptied so that portal settings left by an earlier test in the process
            // do not reach the fee calculation.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            var adult = new PriceInfo { PaxType = "ADT", PaxQty = 3, EquivPrice = 400m, TaxFee = 60m, OrginalGrossServiceFee = 30m, MarkupFee = 10m, ServiceFee = 999m };
            // CalculateAgentFeelevel1 takes no results as an argument; it reads them from the
            // FlightSearch session entry, so they are stored there first.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FlightSearch.ToString(), new List<AirResult> { new AirResult { PriceInfo = new[] { adult } } });

            // Worked figures: the stale ServiceFee of 999 is rebuilt as gross fee 30 plus markup
            // 10 = 40, and the per-passenger total is 400 + 60 + 40 = 500. The fixed fee of 20 is
            // added per passenger, so the line net is 3 × (500 + 20) = 1560, which is also the
            // itinerary net.
            List<AirResult> result = AirSubAgentFeeBL.CalculateAgentFeelevel1(20m, "+");

            PriceInfo price = result[0].PriceInfo[0];
            Assert.Equal(40m, price.ServiceFee);
            Assert.Equal(500m, price.TotalPrice);
            Assert.Equal(1560m, price.NetPrice);
            Assert.Equal(1560m, result[0].NetPrice);
        }

        [Fact]
        public void Fixed_agent_fee_is_not_charged_on_infants_when_the_setting_excludes_them()
        {
            // MISC_DisableSFforInfant = 1 exempts infant lines from the fee.
            StartRequest(("MISC_DisableSFforInfant", "1"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            var adult = new PriceInfo { PaxType = "ADT", PaxQty = 1, EquivPrice = 400m, TaxFee = 60m, OrginalGrossServiceFee = 40m };
            var infant = new PriceInfo { PaxType = En_PaxType.INF.ToString(), PaxQty = 1, EquivPrice = 40m, TaxFee = 10m };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FlightSearch.ToString(), new List<AirResult> { new AirResult { PriceInfo = new[] { adult, infant } } });

            // Adult: 400 + 60 + 40 + 20 = 520; infant: 40 + 10 = 50 with no fee; itinerary net:
            // 520 + 50 = 570.
            List<AirResult> result = AirSubAgentFeeBL.CalculateAgentFeelevel1(20m, "+");

            Assert.Equal(520m, result[0].PriceInfo[0].NetPrice);
            Assert.Equal(50m, result[0].PriceInfo[1].NetPrice);
            Assert.Equal(570m, result[0].NetPrice);
        }

        [Theory]
        [InlineData("CAPTURED", En_Payment_ResponseType.success)]
        [InlineData("NOT CAPTURED", En_Payment_ResponseType.error)]
        public void Knet_reply_decrypted_with_the_terminal_key_is_a_success_only_when_CAPTURED(string knetResult, En_Payment_ResponseType expected)
        {
            // The decryption key comes from the Knet_TerminalResourceKey setting, and WS_LogPath
            // is set to the temp folder.
            StartRequest(("Knet_TerminalResourceKey", KnetKey), ("WS_LogPath", Path.GetTempPath()));
            // The reply carries its fields encrypted in trandata, as key=value pairs joined by &.
            var reply = new Dictionary<string, string> { ["trandata"] = KnetTrandata("paymentid=P1&result=" + knetResult + "&trackid=T1") };

            var result = KnetBL.GetPaymentStatus(reply);

            // Only the result CAPTURED maps to success; the raw result is copied into both Status
            // and Paid, and trackid is passed through from the decrypted text.
            Assert.Equal(expected.ToString(), result[En_Payment_RS.ResponseType.ToString()]);
            Assert.Equal(knetResult, result[En_Payment_RS.Status.ToString()]);
            Assert.Equal(knetResult, result[En_Payment_RS.Paid.ToString()]);
            Assert.Equal("T1", result["trackid"]);
        }

        [Fact]
        public void Report_grouped_by_a_column_gets_a_header_its_rows_and_a_subtotal_per_group()
        {
            StartRequest();
            // The layout as the column editor stores it: the row marked GroupBy = TRUE names the
            // column to group on.
            var layout = new DataTable();
            foreach (string c in new[] { "SrNo", "ColumnName", "Show", "Total", "SortOrder", "SortDirection", "GroupBy", "ColumnOrder" })
                layout.Columns.Add(c);
            layout.Rows.Add("1", "Airline", "TRUE", "FALSE", "-1", "ASC", "TRUE", "");
            layout.Rows.Add("2", "Amount", "TRUE", "TRUE", "-1", "ASC", "FALSE", "");
            STPSessionHelper.SessionHelper.SetObjectAsJson("Sales:Columns", layout);

            var data = new DataTable();
            data.Columns.Add("Amount", typeof(decimal));
            data.Columns.Add("Airline", typeof(string));
            data.Rows.Add(100m, "EK");
            data.Rows.Add(50m, "QR");
            data.Rows.Add(25m, "EK");
            var mdl = new ReportView_mdl { ReportName = "Sales", colToSum = "Amount", Columns = new List<ReportColumns_mdl>() };

            // Expected layout: each Airline group has a header row with the code in the first
            // column, then its detail rows with a blank first column, then a Total (code) row that
            // sums Amount. The first code's two rows give 100 + 25 = 125, and the second code's
            // one row gives 50.
            DataTable result = ReportHelperBL.GetGroupByData(mdl, data).DataTableData;

            // DBNull first cells are read as empty text so that header, detail and total rows can
            // be compared in one list.
            var firstColumn = result.Rows.Cast<DataRow>().Select(r => r[0] is DBNull ? "" : r[0].ToString()).ToList();
            Assert.Equal(new[] { "EK", "", "", "Total (EK)", "QR", "", "Total (QR)" }, firstColumn.Take(7));
            // Rows 3 and 6 are the two subtotal rows in that layout.
            Assert.Equal(125m, Convert.ToDecimal(result.Rows[3]["Amount"]));
            Assert.Equal(50m, Convert.ToDecimal(result.Rows[6]["Amount"]));
        }

        [Fact]
        public void Vat_on_the_service_fee_taxes_only_the_applicable_part_of_the_adult_fare_for_a_VAT_supplier()
        {
            StartRequest();
            // The result's supplier is in the VAT_Supplier list, and the user's VAT detail is
            // active at a 5% rate.
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, VAT_Supplier = "FlyDubai,Sabre" } };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.UserVatDetail.ToString(), new global::TalviNex.Model.VATDetail { IsVatActive = true, VatRate = 5m, VatCode = 1 });
            var adult = new PriceInfo { PaxType = "ADT", PaxQty = 2, EquivPrice = 800m, TaxFee = 150m, OrginalGrossServiceFee = 40m, MarkupFee = 10m, VATNotApplicable = 200m };
            var infant = new PriceInfo { PaxType = En_PaxType.INF.ToString(), PaxQty = 1, EquivPrice = 80m, TaxFee = 20m, NetPrice = 100m };

            // Expected per adult: service fee 40 + 10 = 50; VAT 40, which is 5% of 800; total 800
            // + 150 + 50 + 40 = 1040. The itinerary covers the two adults: net 2 × 1040 = 2080,
            // service fee 2 × 50 = 100, average 1040. The infant line keeps its NetPrice of 100.
            AirResult result = AirServiceRuleBL.AirResult_ApplyVatinAF(new AirResult { Supplier = "FlyDubai", PriceInfo = new[] { adult, infant } });

            Assert.Equal(50m, adult.ServiceFee);
            Assert.Equal(40m, adult.VATAmount);
            Assert.Equal(1040m, adult.TotalPrice);
            Assert.Equal(2080m, result.NetPrice);
            Assert.Equal(100m, result.ServiceFee);
            Assert.Equal(1040m, result.AvgPrice);
            Assert.Equal(100m, infant.NetPrice);
        }

        [Fact]
        public void Search_service_fee_below_the_portal_minimum_is_raised_as_markup_and_infants_pay_none()
        {
            // No service rule can be read here (no database), so only the portal's min/max applies.
            StartRequest(("MISC_DisableSFforInfant", "1"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1, Air_MinServiceFee = 25m, Air_MaxServiceFee = 100m } };
            // ApplyServiceFee reads the search from the Air_Search session entry, so one leg
            // departing ten days ahead is stored there.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Air_Search.ToString(), new AirSearch { FareLocations = new List<FareLocation> { new FareLocation { DepartureOn = DateTime.Now.AddDays(10) } } });
            var adult = new PriceInfo { PaxType = "ADT", PaxQty = 2, EquivPrice = 400m, TaxFee = 60m };
            var infant = new PriceInfo { PaxType = En_PaxType.INF.ToString(), PaxQty = 1, EquivPrice = 40m, TaxFee = 10m };

            // Worked figures: the adult fee starts at 0, below the minimum of 25, so 25 is added
            // as markup and the total is 400 + 60 + 25 = 485. The infant pays no fee: 40 + 10 =
            // 50. Net is 2 × 485 + 50 = 1020, and service fee is 2 × 25 = 50.
            AirResult result = AirServiceRuleBL.ApplyServiceFee(new List<AirResult> { new AirResult { Supplier = "Sabre", PriceInfo = new[] { adult, infant }, AirResultFromTo = new List<AirResultFromTo>() } })[0];

            Assert.Equal(25m, adult.MarkupFee);
            Assert.Equal(485m, adult.TotalPrice);
            Assert.Equal(0m, infant.ServiceFee);
            Assert.Equal(1020m, result.NetPrice);
            Assert.Equal(50m, result.ServiceFee);
        }

        [Fact]
        public void A_bundle_row_whose_key_holds_AE_past_its_start_counts_in_the_bundle_total()
        {
            StartRequest();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Air_Search.ToString(), new AirSearch { FareLocations = new List<FareLocation> { new FareLocation { DepartureOn = DateTime.Now.AddDays(10) } } });
            // The bundle line's key holds AE after its first two characters, and the test expects
            // such a row to count in the bundle total.
            var bundle = new BundleFareDetails { PriceInfo = new[] { new PriceInfo { PaxType = "ADT", PaxQty = 1, EquivPrice = 300m, TP_PriceInfoKEY = "kQAE2w" } } };

            AirResult result = AirServiceRuleBL.ApplyServiceFee(new List<AirResult> { new AirResult { Supplier = "Sabre", PriceInfo = new[] { new PriceInfo { PaxType = "ADT", PaxQty = 1, EquivPrice = 300m } },
                BundleFareDetailsList = new List<BundleFareDetails> { bundle }, AirResultFromTo = new List<AirResultFromTo>() } })[0];

            // No fee rule or portal minimum is set, so the bundle net stays at its equivalent
            // price of 300.
            Assert.Equal(300m, result.BundleFareDetailsList[0].NetPrice);
        }

        [Fact]
        public void A_passenger_type_service_rule_gives_the_searchs_child_its_child_fee()
        {
            StartRequest(("Sabre_IsAirAvailability", "0"));
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings> { new vw_PortalSettings { LanguageId = 1, CityLangId = 1 } };
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Air_Search.ToString(), new AirSearch { FareLocations = new List<FareLocation> { new FareLocation { DepartureOn = DateTime.Now.AddDays(10) } } });
            // The active rule the rules' procedure returns: a gross service fee of 20 an adult and 10 a child.
            using var sql = new SqlServerListener(new Usp_GetAppliedAirserviceRuleResult { ServiceRuleId = 1, IsActive = true, ApplicableType = En_ServiceFeeApplicable.PassengerType.ToString(),
                SFType = En_ServiceFeeType.GrossServiceFee.ToString(), IsRetain = true, ADTAmount = 20m, CHDAmount = 10m }).ForDataLayer();
            var adult = new PriceInfo { PaxType = "ADT", PaxQty = 2, EquivPrice = 300m };
            var child = new PriceInfo { PaxType = En_PaxType.CNN.ToString(), PaxQty = 1, EquivPrice = 200m };

            // Expected: the adult line gets the ADT amount of 20, and the child line gets the CHD
            // amount of 10 and totals 200 + 10 = 210.
            AirServiceRuleBL.ApplyServiceFee(new List<AirResult> { new AirResult { Supplier = "Kiwi", PriceInfo = new[] { adult, child }, AirResultFromTo = new List<AirResultFromTo>() } });

            Assert.Equal((20m, 10m), (adult.GrossServiceFee, child.GrossServiceFee));
            Assert.Equal(210m, child.TotalPrice);
        }

        [Theory]
        [InlineData("MaxAmount", "LessThan", "#40000")]
        [InlineData("PricePercentCompareinGroup", "LessThanOrEqualTo", "#15%")]
        public void Hotel_room_rule_reads_an_amount_above_32767_and_an_in_group_rule_as_a_percentage(string attribute, string operation, string value)
        {
            StartRequest();
            // The room's 220 is 10% (20 in money) above the hotel's cheapest rate of 200.
            var room = new global::TalviNex.Hotel.RoomType { RateBasisList = new List<global::TalviNex.Hotel.RateBasis> { new global::TalviNex.Hotel.RateBasis { NetPrice = 220m } } };
            var cheapest = new global::TalviNex.Hotel.RoomType { RateBasisList = new List<global::TalviNex.Hotel.RateBasis> { new global::TalviNex.Hotel.RateBasis { NetPrice = 200m } } };
            var hotel = new global::TalviNex.Hotel.Hotel_RoomDetail_Result { RoomList = new List<global::TalviNex.Hotel.RoomDetail> { new global::TalviNex.Hotel.RoomDetail { RoomTypeList = new List<global::TalviNex.Hotel.RoomType> { room, cheapest } } } };

            // MaxAmount passes because 220 < 40000, a limit beyond the range of a 16-bit short;
            // the in-group rule passes because 10% above the cheapest room is within 15%.
            Assert.True(Rule(attribute, operation, value).CheckAttributeValueForHotelDetail(hotel, room));
        }

        [Fact]
        public void Hotel_name_rule_not_equal_to_the_stored_name_fails_for_that_hotel()
        {
            StartRequest();
            // The != rule fails for the hotel whose name equals the stored value and passes for
            // any other name.
            var rule = Rule(En_CommonAttributes.HotelName.ToString(), "!=", "#Hilton#");

            Assert.False(rule.CheckAttributeValueForHotel(new global::TalviNex.Hotel.Hotel_Search_Result { HotelName = "Hilton" }));
            Assert.True(rule.CheckAttributeValueForHotel(new global::TalviNex.Hotel.Hotel_Search_Result { HotelName = "Marriott" }));
        }

        [Fact]
        public void Hotel_summary_shows_the_policy_flag_set_on_the_cheapest_hotel_when_it_comes_first()
        {
            StartRequest();
            // One policy node: a 5-star hotel is in policy (action 1); any other gets no flag.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Session_TravelPolicy.ToString(), new List<usp_GetTravelPolicyCheckList_ByCorporate_Result> { new usp_GetTravelPolicyCheckList_ByCorporate_Result { startstid = 1 } });
            var node = Rule(En_CommonAttributes.HotelStarRating.ToString(), "=", "#5");
            node.StId = 1;
            node.IsChecked = false;
            node.ActionId = 1;
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Session_TravelPolicyCheckList.ToString(), new List<usp_GetTravelPolicyCheckList_ByCorporate_Result> { node });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Session_HotelSearch.ToString(), new global::TalviNex.Hotel.Hotel_Search_RQ());
            var hotels = new List<global::TalviNex.Hotel.Hotel_Search_Result>
            {
                new global::TalviNex.Hotel.Hotel_Search_Result { HotelName = "A", HotelCategory = 5, PriceFrom = 100m },
                new global::TalviNex.Hotel.Hotel_Search_Result { HotelName = "B", HotelCategory = 3, PriceFrom = 300m },
            };

            // SetPolicy flags each hotel and writes a comparison summary into the
            // Session_FlightSummary entry, which is read back here; the first hotel, 5-star and
            // cheapest, is expected to be in policy.
            hotels.SetPolicy("Hotel");

            var summary = STPSessionHelper.SessionHelper.GetObjectFromJson<global::TalviNex.TripPlanner.TripPlanner_HotelSummary>(En_Session.Session_FlightSummary.ToString());
            Assert.True(hotels[0].Is_InPolicy);
            Assert.Equal(("A", true), (summary.lstHotelComparisonDetails[0].HotelName, summary.lstHotelComparisonDetails[0].InPolicy));
        }

        [Fact]
        public void A_supplier_location_upload_with_a_row_that_fails_is_not_reported_as_a_success()
        {
            var rows = new DataTable();
            rows.Columns.Add("Route");
            // The row lacks its airline and status fields.
            rows.Rows.Add("DXB;KWI");

            // One failing row is enough for the whole upload to report Failed.
            Assert.Equal("Failed", SupplierLocationBL.FillSupplierLocationModel(rows, "locations.csv"));
        }

        [Theory]
        [InlineData("FlightTime")]
        [InlineData("OutBoundElapsedTime")]
        public void Group_fare_saving_over_a_time_group_is_measured_from_the_groups_cheapest_fare(string groupAttribute)
        {
            StartRequest();
            var group = Rule(groupAttribute, "LessThan", "#200");
            group.StId = 7;
            // GroupStId names node 7 as the group rule, so the saving is measured among the fares
            // that pass it: under 200 minutes of flight time or outbound time.
            CommonFilterRuleBL.GroupStId = 7;
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.STPAirPolicyCheckList.ToString(), new List<usp_GetTravelPolicyCheckList_ByCorporate_Result> { group });
            // minprice 400 is the cheapest fare of the whole search, and the saving is not
            // measured from it.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.STPSearchCriteria.ToString(), new AirSearch { minprice = 400m });
            // The cheapest fare (400) takes 300 minutes; the cheapest under 200 minutes costs 500.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.STPAirItems.ToString(), new List<AirResult>
            {
                new AirResult { NetPrice = 400m, AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { TimeInMins = 300, FlightDetails = new List<FlightDetails> { new FlightDetails { ElapsedTime = 300 } } } } },
                new AirResult { NetPrice = 500m, AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { TimeInMins = 120, FlightDetails = new List<FlightDetails> { new FlightDetails { ElapsedTime = 120 } } } } },
            });

            // 550 is 50 above the group's cheapest fare of 500, which matches the rule value 50;
            // measured from the overall cheapest fare of 400, the saving would be 150.
            Assert.True(Rule(En_CommonAttributes.GroupWiseFareSaving.ToString(), "=", "#50").CheckAttributeValueForFlight(new AirResult { NetPrice = 550m }));
        }

        /// <summary>
        /// The key has 16 characters, so its UTF-8 bytes form a 128-bit AES key and a 16-byte IV.
        /// </summary>
        private const string KnetKey = "0123456789ABCDEF";

        // What the gateway sends back: AES-128-CBC (key and IV both the terminal key), as hex.
        private static string KnetTrandata(string clearText)
        {
            using var aes = Aes.Create();
            aes.Key = aes.IV = Encoding.UTF8.GetBytes(KnetKey);
            // Convert.ToHexString gives upper-case hex digits, and the reply check has to read
            // that form.
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(clearText), aes.IV, PaddingMode.PKCS7);
            return Convert.ToHexString(cipher);
        }
    }
}
