/*
 * Sets the shared static config to a known list and registers the recurring jobs. It then reads
 * them back from Hangfire's current job storage to check which jobs exist and what cron expression
 * each has. It also sends the profile sync job's stored URL through the test server, to confirm
 * the URL reaches the controller action and that the action fails only at the database. The
 * previous config list is put back in the finally block.
 */
using Hangfire;
using Hangfire.Storage;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using TalviNex;
using Xunit;
using ZendeFen.AppStart;

namespace EnterpriseApplications.Tests.ZendeFen
{
    public class HangfireJobIntializerTests : HostedSiteTests
    {
        public HangfireJobIntializerTests(WebApplicationFactory<Program> factory) : base(factory, start: false)
        {
        }

        [Fact]
        public async Task RegisterCronJobsRegistersTheJobsTheConfigSwitchesOn()
        {
            // Starting the program sets up Hangfire's in-memory storage, as Program.cs does.
            factory.CreateClient();
            List<Config> saved = OBVATOStaticData.ObvatoConfig;
            OBVATOStaticData.ObvatoConfig = new List<Config>
            {
                new Config { KeyName = "Sabre_SessionAutoRefresh_IsActive", Val = "1" },
                new Config { KeyName = "Sabre_SecurityToken_TimeOut", Val = "15" },
                new Config { KeyName = "PaymentGateway_IsCheckPendingTransaction", Val = "1" },
                new Config { KeyName = "Pesapal_TimeToExecuteJob", Val = "10" },
                new Config { KeyName = "Expedia_IsActive", Val = "1" },
                new Config { KeyName = "Sabre_ProfileSyncActive", Val = "1" },
                new Config { KeyName = "Sabre_ProfileSyncScheduler", Val = "06:15" },
            };
            OBVATOStaticData.IsInitialized = true;
            try
            {
                // As the first request that loads the static data does.
                STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = new DefaultHttpContext { Request = { Scheme = "http", Host = new HostString("localhost") } } });
                HangfireJobIntializer.RegisterCronJobs();

                using var connection = JobStorage.Current.GetConnection();
                var jobs = connection.GetRecurringJobs().ToDictionary(j => j.Id, j => j.Cron);
                // The 15-minute token timeout becomes the minutes field 0/15 of a six-field cron,
                // with seconds at 0.
                Assert.Equal("0 0/15 * * * ?", jobs["Tasks-SabreSessionRefresh"]);
                Assert.Contains("Tasks-CheckPendingPayment", jobs.Keys);
                // Jobs without a switch are always registered; switched-off ones are not.
                Assert.Contains("Tasks-SupplierNotificationMail", jobs.Keys);
                Assert.DoesNotContain("Tasks-PriceAlert", jobs.Keys);
                // The pending-payment status job's value of 10 becomes 0/10, every ten minutes.
                Assert.Equal("0 0/10 * * * ?", jobs["Tasks-CheckPesapalPendingPaymentStatus"]);
                // This job runs daily at 00:01, a time that doesn't come from any key in the list.
                Assert.Equal("0 1 0 * * ?", jobs["Tasks-ExpediaHotelActiveDeActive"]);
                Assert.Equal("0 0 0 * * ?", jobs["Tasks-BirthdayGreetingMail"]);
                Assert.Equal("0 0 0 * * ?", jobs["Tasks-DocumentExpiredMail"]);

                // The profile sync job's URL reaches ProfileSyncController.ProfileSync(), which goes on to the database.
                string url = Convert.ToString(connection.GetRecurringJobs().Single(j => j.Id == "Tasks-ProfileSync").Job.Args[0]);
                // The URL is built from the scheme and host set on the context accessor above, so
                // changing either one changes this expected value.
                Assert.Equal("http://localhost/api/ProfileSync", url);
                var reply = await factory.Server.SendAsync(c => { c.Request.Method = "GET"; c.Request.Path = new Uri(url).AbsolutePath; });
                // The exception handler feature records both the endpoint that threw and the
                // exception, so the test can check both without a real database.
                var error = reply.Features.Get<IExceptionHandlerFeature>();
                Assert.Contains("ProfileSyncController.ProfileSync ", error.Endpoint.DisplayName);
                Assert.IsType<Microsoft.Data.SqlClient.SqlException>(error.Error);
            }
            finally
            {
                OBVATOStaticData.ObvatoConfig = saved;
            }
        }
    }
}
