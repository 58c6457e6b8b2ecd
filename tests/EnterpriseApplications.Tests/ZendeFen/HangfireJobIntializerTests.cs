using Hangfire;
using Hangfire.Storage;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using TalviNex;
using Xunit;
using ZendeFen.AppStart;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class HangfireJobIntializerTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;

        public HangfireJobIntializerTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
        }

        [Fact]
        public void RegisterCronJobsRegistersTheJobsTheConfigSwitchesOn()
        {
            // Starting the program sets up Hangfire's in-memory storage, as Program.cs does.
            factory.CreateClient();
            List<Config> saved = OBVATOStaticData.ObvatoConfig;
            OBVATOStaticData.ObvatoConfig = new List<Config>
            {
                new Config { KeyName = "Sabre_SessionAutoRefresh_IsActive", Val = "1" },
                new Config { KeyName = "Sabre_SecurityToken_TimeOut", Val = "15" },
                new Config { KeyName = "PaymentGateway_IsCheckPendingTransaction", Val = "1" },
            };
            try
            {
                HangfireJobIntializer.RegisterCronJobs();

                using var connection = JobStorage.Current.GetConnection();
                var jobs = connection.GetRecurringJobs().ToDictionary(j => j.Id, j => j.Cron);
                Assert.Equal("0 0/15 * * * ?", jobs["Tasks-SabreSessionRefresh"]);
                Assert.Contains("Tasks-CheckPendingPayment", jobs.Keys);
                // Jobs without a switch are always registered; switched-off ones are not.
                Assert.Contains("Tasks-SupplierNotificationMail", jobs.Keys);
                Assert.DoesNotContain("Tasks-PriceAlert", jobs.Keys);
            }
            finally
            {
                OBVATOStaticData.ObvatoConfig = saved;
            }
        }
    }
}
