/*
 * Checks that ErrorMessageRoleWise returns the given message unchanged under the settings each
 * test puts into the shared OBVATOStaticData.ObvatoConfig list. Each test starts a fresh request
 * and session first.
 */
using global::ZentaVik;
using MELTAFEN.Models;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    /// <summary>
    /// Uses the non-parallel collection defined beside SessionContext, because these tests replace
    /// process-wide settings.
    /// </summary>
    [Collection("ZentaVik static state")]
    public class ErrorHandlingTests
    {
        [Fact]
        public void AFinalMessageWithoutFieldsIsShownToACustomizedRole()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Error_DisplayCustomizeMessageRole", Val = "WLK" }, new Config { KeyName = "Error_EnableCustomizeError", Val = "1" } };

            Assert.Equal("No seats left", ErrorHandling.ErrorMessageRoleWise("No seats left", true));
        }

        [Fact]
        public void AShortFinalMessageStartingWithAnErrorTypeIsShownAsItIs()
        {
            SessionContext.Start();
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Error_EnableCustomizeError", Val = "1" } };

            Assert.Equal("404", ErrorHandling.ErrorMessageRoleWise("404", true));
            // The same list is extended, so the second call sees both the enable flag and the role
            // entry.
            OBVATOStaticData.ObvatoConfig.Add(new Config { KeyName = "Error_DisplayCustomizeMessageRole", Val = "WLK" });
            Assert.Equal("Technical~No seats left", ErrorHandling.ErrorMessageRoleWise("Technical~No seats left", true));
        }
    }
}
