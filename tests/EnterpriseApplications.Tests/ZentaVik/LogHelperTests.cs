/*
 * Checks LogHelper.SystemLog. When Error_IsEnableSystemLog is 1, entries are added to
 * wwwroot/ServiceRQRS/SystemLogs under the content root. The file is named after the SearchId of
 * the air search request stored in the session. When the setting is 0, nothing is written and an
 * empty string is returned. The content root comes from HostEnvironmentAccessor, the switch from
 * the static config and the search from the session, so all three are set before logging.
 */
using global::ZentaVik;
using MELTAFEN.Models;
using Microsoft.Extensions.Hosting.Internal;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    [Collection("ZentaVik static state")]
    public class LogHelperTests
    {
        [Fact]
        public void SystemLogAppendsToTheFileOfTheSessionSearch()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            // The SystemLogs folder is created beforehand.
            Directory.CreateDirectory(Path.Combine(root, "wwwroot", "ServiceRQRS", "SystemLogs"));
            HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = root });
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Error_IsEnableSystemLog", Val = "1" } };
            SessionContext.Start();
            // SearchId 4711 gives the log file name 4711.txt.
            SessionHelper.SetObjectAsJson(En_Session.AIR_SRCH_RQ.ToString(), new AirSearch { SearchId = 4711 });

            Assert.Equal("Success", LogHelper.SystemLog("Search", "AirSearch", "first"));
            // A second call adds to the same file, and its log type Y shows up in the entry text.
            LogHelper.SystemLog("Book", "AirBook", "second", "Y");

            string text = File.ReadAllText(Path.Combine(root, "wwwroot", "ServiceRQRS", "SystemLogs", "4711.txt"));
            Assert.Contains("Search - AirSearch", text);
            Assert.Contains("Log Type=Y Message=second", text);
            Directory.Delete(root, true);
        }

        [Fact]
        public void SystemLogWritesNothingWhenTheSettingIsOff()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config> { new Config { KeyName = "Error_IsEnableSystemLog", Val = "0" } };

            // No session or folder is set up here, because with the switch off the call returns
            // before needing them.
            Assert.Equal("", LogHelper.SystemLog("Search", "AirSearch", "first"));
        }
    }
}
