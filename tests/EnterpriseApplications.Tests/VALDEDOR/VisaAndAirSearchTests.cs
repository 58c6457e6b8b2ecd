/*
 * Tests the visa agent-fee step, which reads the kept visa search from the session and returns it
 * with fees applied. Also tests reading a price from the visa type text, and the flight results'
 * departure-time filter, fare-quote lookup and currency conversion. Each test resets the session
 * and sets the OBVATOStaticData config it relies on, because that config is process-wide.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.Extensions.Hosting.Internal;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.Visa;
using VALDEDOR.Visa;
using VALDEDOR.WebService;
using Xunit;

namespace EnterpriseApplications.Tests.VALDEDOR
{
    /// <summary>The visa agent fee and price text, and the departure-time filter of the flight results.</summary>
    [Collection("ZentaVik static state")]
    public class VisaAndAirSearchTests
    {
        [Theory]
        [InlineData("+", 10, 0)]
        [InlineData("-", 0, 10)]
        [InlineData("-%", 0, 10)]
        public void Consultant_fee_still_reaches_the_adult_after_a_fee_free_infant(string operation, decimal agencyFee, decimal manualDiscount)
        {
            SessionContext.Start();
            // Infants are exempt from the fee, and the infant line comes first, so the fee must
            // still reach the adult line after it.
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "MISC_DisableSFforInfant", Val = "1" } };
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            // CommonBL prepares its upload folders under the content root once, when first used.
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-visa") + Path.DirectorySeparatorChar });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.UserGroup.ToString(), new UserGroup { GroupType = En_UserGroupType.TAC.ToString() });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), new Visa_Search_RQ
            {
                VisaPriceInfos = new List<VisaPriceInfo>
                {
                    new VisaPriceInfo { Type = En_PaxType.INF, PaxQty = 1, Pax_BaseFare = 50m },
                    new VisaPriceInfo { Type = En_PaxType.ADT, PaxQty = 1, Pax_BaseFare = 100m },
                }
            });

            // 10 flat, or 10% of the adult's base fare of 100.
            VisaPriceInfo adult = VisaSubAgentFeeBL.CalculateAgentFeelevel1(10m, operation).VisaPriceInfos[1];

            // Expected: + adds 10 as the agency fee; - and -% each give a manual discount of 10,
            // either flat or as 10% of 100.
            Assert.Equal((agencyFee, manualDiscount), (adult.AgencyFee, adult.Pax_ManualDiscount));
        }

        [Fact]
        public void A_percentage_fee_given_again_on_the_kept_search_replaces_the_first()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            OBVATOStaticData.ST_PORTAL_SETTINGS = new List<vw_PortalSettings>();
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = Path.Combine(Path.GetTempPath(), "valdedor-visa") + Path.DirectorySeparatorChar });
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), new Visa_Search_RQ
            {
                VisaPriceInfos = new List<VisaPriceInfo> { new VisaPriceInfo { Type = En_PaxType.ADT, PaxQty = 1, Pax_BaseFare = 100m, Pax_TotalAmount = 100m } }
            });

            // 10% of 100, kept with the search, then given again.
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), VisaSubAgentFeeBL.CalculateAgentFeelevel1(10m, "%"));

            // The second call starts again from the base fare: 100 + 10% = 110, not 100 plus the
            // earlier 10 plus a new fee.
            Assert.Equal(110m, VisaSubAgentFeeBL.CalculateAgentFeelevel1(10m, "%").NetPrice);
        }

        /// <summary>
        /// The price is taken from the end of the text, after the currency code.
        /// </summary>
        [Fact]
        public void The_price_is_read_from_the_end_of_the_visa_type_text()
        {
            // The text the visa type list shows: "description - currency amount".
            Assert.Equal(350.50m, VisaTypeMasterBL.FetchPriceToVisaType("Tourist 30 Days - AED 350.50"));
        }

        [Fact]
        public void A_departure_window_keeps_the_flights_inside_it_whatever_their_minutes()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // Ids 1 to 4 follow the listed times in order.
            var results = new[] { "09:45", "06:15", "12:30", "12:05" }.Select((time, i) => new AirResult
            {
                AirResultId = i + 1,
                AirResultFromTo = new List<AirResultFromTo> { new AirResultFromTo { DepartureDateTime = DateTime.Parse("2027-01-10T" + time) } },
            }).ToList();

            // The window 06:30-12:15 keeps 09:45 (id 1) and 12:05 (id 4) and drops 06:15 and
            // 12:30, whose hours alone would fall on the window's edges.
            List<AirResult> kept = AirSearchBL.FilterAirFare(new AirSearchFilter { OneWayDepartureTime = "06:30-12:15" }, results);

            Assert.Equal(new[] { 1, 4 }, kept.Select(r => r.AirResultId).OrderBy(id => id));
        }

        [Fact]
        public void A_fare_quote_for_an_id_missing_from_the_session_list_finds_no_result()
        {
            SessionContext.Start();
            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FareQuoteSessionAirResult.ToString(), new List<AirResult> { new AirResult { AirResultId = 1, Supplier = En_Provider.Sabre.ToString() } });

            // Only id 1 is kept for fare quotes, so asking for id 2 returns null instead of
            // throwing.
            Assert.Null(AirSearchBL.AirResultIdForRule(2));
        }

        [Fact]
        public void A_penalty_amount_that_cannot_be_read_stops_the_conversion_with_an_error()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Currency_Default", Val = "KWD" } };
            OBVATOStaticData.ObvatoCurrencyMaster = new List<CurrencyMaster> { new CurrencyMaster { FromCurrency = "GBP", ToCurrency = "KWD", Rate = 0.3m } };
            // The penalty amount carries the currency code in front of its digits.
            var result = new AirResult { Supplier = En_Provider.UAPI_PassAnger.ToString(), RefundRules = "Refundable", CancelPenaltyAmount = "GBP120.00", PriceInfo = new[] { new PriceInfo { Currency = "GBP", TotalPrice = 100m } } };

            // The test expects the conversion to stop with a FormatException rather than skip the
            // unreadable amount.
            Assert.Throws<FormatException>(() => AirSearchBL.SetCurrencyConvertToAirResult(new List<AirResult> { result }));
        }

        [Fact]
        public void A_BilletBank_result_in_the_default_currency_is_converted_at_a_rate_of_one()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Currency_Default", Val = "KWD" } };
            var result = new AirResult { Supplier = En_Provider.BilletBank.ToString(), PriceInfo = new[] { new PriceInfo { Currency = "KWD", TotalPrice = 100m } } };

            // The result's currency equals Currency_Default, so its rate is set to 1.
            AirSearchBL.SetCurrencyConvertToAirResult(new List<AirResult> { result });

            Assert.Equal(1m, result.CurrencyRate);
        }
    }
}
