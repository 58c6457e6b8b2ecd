using global::ZentaVik;
using MELTAFEN.Models;
using TalviNex;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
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
    }
}
