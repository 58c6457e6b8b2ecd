/*
 * Checks CommonFunctions currency formatting against session values and the static
 * Currency_DecimalDigit_Format setting. The constructor fixes the culture and the config before
 * each test. The tests share the static-state collection, so they do not run alongside other tests
 * that touch the same statics.
 */
using System.Globalization;
using Microsoft.AspNetCore.Http;
using global::ZentaVik;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    [Collection("ZentaVik static state")]
    public class CommonFunctionsTests
    {
        public CommonFunctionsTests()
        {
            // With the invariant culture, decimals are written with a dot whatever the machine's
            // culture is.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Currency_DecimalDigit_Format", Val = "0.000" } };
        }

        [Fact]
        public void PriceIsRoundedThenConvertedAtTheSessionRateInTheSessionFormat()
        {
            var context = SessionContext.Start();
            context.Session.SetString(En_Session.CurrencyFormat.ToString(), "0.00");
            context.Session.SetString(En_Session.CurrentCurrencyRate.ToString(), "1.5");

            // 10.005 is rounded to 10 before the rate is applied, so 10 × 1.5 prints as 15.00 in
            // the session's 0.00 format. Multiplying first would give 15.0075, which prints as
            // 15.01.
            Assert.Equal("15.00", CommonFunctions.getMyCurrency(10.005m));
        }

        [Fact]
        public void PackagePriceShowsTheSessionCurrencyWhenARateIsSet()
        {
            var context = SessionContext.Start();
            context.Session.SetString(En_Session.CurrentCurrencyRate.ToString(), "2");
            context.Session.SetString(En_Session.Currency.ToString(), "USD");

            // 20.5 × 2 = 41 is printed in the configured 0.000 format after the session currency.
            // The per-person text is dropped, and a space is left at the end.
            Assert.Equal("USD 41.000 ", CommonFunctions.getPackagePrice(20.5m, "per person"));
        }

        [Fact]
        public void PackagePriceWithoutRateUsesTheConfiguredFormatAndText()
        {
            SessionContext.Start();

            // With no rate in the session, the price is printed in the configured format and
            // followed by the given text.
            Assert.Equal("20.500 per person", CommonFunctions.getPackagePrice(20.5m, "per person"));
        }
    }
}
