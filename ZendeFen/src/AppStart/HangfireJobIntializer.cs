/*
 * Registers Hangfire recurring jobs for scheduled background work such as currency and destination
 * syncs, payment status checks, cloud file copies and notification mails. RegisterCronJobs calls
 * one creator method per job. Each creator reads its on/off switch and timing from configuration,
 * builds a six-field cron string (second, minute, hour, day, month, weekday), then deletes and
 * re-adds the job under a fixed "Tasks-…" id. Each creator returns a status text, or "" when it
 * decides not to schedule. The creators share no state, so the order of calls only decides which
 * job is registered first.
 */
using Hangfire;


using Newtonsoft.Json;

using VALDEDOR;
using VALDEDOR.Payment;
using VALDEDOR.Visa;

using MELTAFEN.Models;

using TalviNex;

using ZentaVik;

using STPSessionHelper;

using ObbeMex;

using ZendeFen.Classes;
using ZendeFen.Job;
using System;
using System.Linq;
using ZendeFen.Controllers;



namespace ZendeFen.AppStart
{
    /// <summary>
    /// Holds only static methods, so the creators can be called on their own, for example to
    /// re-register one job after its settings change.
    /// </summary>
    public class HangfireJobIntializer
    {
        #region all Hangfire jobs
        /// <summary>
        /// a centralized list of All job Cron expression and methods to be called at each interval
        /// </summary>
        public static void RegisterCronJobs()
        {
            #region Config entity data sync

            // The currency sync is registered first, before the remaining jobs, which are not
            // grouped.
            CreateJobs4CurrencyAutoSync();

            #endregion

            // Each call below is independent; a creator that returns early or logs an error does
            // not stop the calls after it.
            CreateJob4SabreSessionRefresh();
            CreateJob4AWSSendFileToS3Service();
            CreateJobForAzureFileTransferUtality();
            CreateJobs4PaymentInquirySync();
            CreateJobs4SabreProfileSync();
            CreateJobs4FailTransaction();
            CreateJobs4CustomerLimitExceeded();
            CreateJob4SupplierNotification();
            CreateJob4TopDestinationAutoSync();
            CreateJobs4VisaBotEmail();
            CreateJobs4PriceAlert();
            CreateJobs4AASegment();
            CreateJobs4BrokenTransaction();
            CreateJobs4TicketNumberSync();
            CreateJobs4HotelFreeCancelNotification();
            CreateJobs4PendingPayLaterBookingsNotification();
            CreateJobs4PendingPayLaterBookingsCancel();
            CreateJob4OverStayNotification();
            CreateJobs4PesapalPendigStatusCheck();
            CreateJobs4ExpediaHotelActiveDeActive();
            CreateJobs4UserNotifyMail();
        }

        /// <summary>
        /// a job to refresh Sabre session periodically
        /// </summary>
        public static string CreateJob4SabreSessionRefresh()
        {
            // An empty setting counts as "0" (off); any other value must be an integer, and 0
            // turns the refresh off.
            int isRefreshActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Sabre_SessionAutoRefresh_IsActive")) ? "0" : Shared.Value("Sabre_SessionAutoRefresh_IsActive"));
            if (isRefreshActive == 0)
                return "";


            int timeToExecuteJob = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            // The interval in minutes comes from the token timeout setting, so the session is
            // refreshed on the same cycle as the token timeout. If no entry has this key,
            // SingleOrDefault returns null and reading Val throws.
            var timeToExecuteSessionRefresh = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Sabre_SecurityToken_TimeOut").SingleOrDefault().Val;

            int durationToExecuteJobInMinutes = Convert.ToInt32(timeToExecuteSessionRefresh);
            timeToExecuteJob = Convert.ToInt32(durationToExecuteJobInMinutes);

            // With a timeout of 14 this gives "0 0/14 * * * ?", which fires at minutes 0, 14, 28,
            // 42 and 56 of every hour; the step restarts at minute 0 of each hour, so the last gap
            // of an hour can be shorter.
            cronExpression = "0 0/" + timeToExecuteJob.ToString() + " * * * ?"; //every "n" minutes
            try
            {
                // Removing before adding drops any earlier schedule stored under this id, so the
                // job always runs on the cron built from the current settings.
                RecurringJob.RemoveIfExists("Tasks-SabreSessionRefresh");
                // Hangfire stores the method call, not a delegate; the static method is invoked by
                // a worker each time the cron fires.
                RecurringJob.AddOrUpdate("Tasks-SabreSessionRefresh", () => ObbeMex.Air.SessionAllocateWS.UpdateSessionStatePeriodically(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJob4SabreSessionRefresh Job ", ex);
            }
            // This text is returned after an exception as well, because the catch only logs.
            return "Sabre Refresh Session is started.";

        }

        public static string CreateJob4AWSSendFileToS3Service()
        {
            // S3 copying is off unless the switch holds a non-zero integer; an empty switch means
            // off.
            int isAWSActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("AWSS3_IsActive")) ? "0" : Shared.Value("AWSS3_IsActive"));
            // An empty interval setting falls back to 10 minutes.
            int timeToExecuteJob = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("AWSS3_TimeToExecuteJob")) ? "10" : Shared.Value("AWSS3_TimeToExecuteJob"));

            if (isAWSActive == 0)
                return "";
            int durationToExecuteJobInMinutes = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            try
            {
                durationToExecuteJobInMinutes = Convert.ToInt32(timeToExecuteJob);

                // With the default of 10 the cron is "0 0/10 * * * ?", which fires at second 0 of
                // minutes 0, 10, 20, 30, 40 and 50.
                cronExpression = "0 0/" + durationToExecuteJobInMinutes.ToString() + " * * * ?"; //every "n" minutes

                // The id spelling must stay as it is; a different id would register a second job
                // beside the stored one, not replace it.
                RecurringJob.RemoveIfExists("Tasks-AWSSendFilestoS3Service");
                RecurringJob.AddOrUpdate("Tasks-AWSSendFilestoS3Service", () => ZendeFen.Classes.AWSUtility.CopyContents(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJob4AWSSendFileToS3Service Job ", ex);
            }
            return "Copy to AWS S3 is started.";
        }

        /// <summary>
        /// a job to synchronise Payment Pending records from payment gateway 
        /// </summary>
        public static string CreateJobs4PaymentInquirySync()
        {
            // The polling interval defaults to 15 minutes when empty. The same key is read by
            // CreateJobs4FailTransaction, where it is parsed as a time of day.
            int timeToExecuteJob = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("PaymentGateway_TimeToExecuteJob")) ? "15" : Shared.Value("PaymentGateway_TimeToExecuteJob")); //15 min
            // Pending-payment polling runs only when this switch is a non-zero integer.
            int ischeckpendingtransaction = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("PaymentGateway_IsCheckPendingTransaction")) ? "0" : Shared.Value("PaymentGateway_IsCheckPendingTransaction")); 

            if (ischeckpendingtransaction == 0)
                return "";
            int durationToExecuteJobInMinutes = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            durationToExecuteJobInMinutes = timeToExecuteJob;

            // For the default 15: "0 0/15 * * * ?", which fires at minutes 0, 15, 30 and 45.
            cronExpression = "0 0/" + durationToExecuteJobInMinutes.ToString() + " * * * ?"; //every "n" minutes

            try
            {
                RecurringJob.RemoveIfExists("Tasks-CheckPendingPayment");
                // The inquiry is a static controller method, so it runs without an HTTP request
                // when Hangfire calls it.
                RecurringJob.AddOrUpdate("Tasks-CheckPendingPayment", () => ZendeFen.Controllers.PaymentGatewayController.PaymentInquiry(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4PaymentInquirySync Job ", ex);
            }
            return "Check Pending Payment Transaction";

        }

        public static string CreateJobForAzureFileTransferUtality()
        {

            // The setting keys are the names of the AzureBloBConfig enum members; renaming a
            // member changes the key that is looked up.
            int isBloB = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value(AzureBloBConfig.IsBlobStorage.ToString())) ? "0" : Shared.Value(AzureBloBConfig.IsBlobStorage.ToString()));

            if (isBloB == 0)
                return "";

            // The interval is read only after the switch check, and an empty value falls back to
            // 10 minutes.
            int BlobTime = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value(AzureBloBConfig.TimeToExecuteJob.ToString())) ? "10" : Shared.Value(AzureBloBConfig.TimeToExecuteJob.ToString()));

            int durationToExecuteJobInMinutes = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            durationToExecuteJobInMinutes = Convert.ToInt32(BlobTime);

            // Same every-n-minutes pattern as the S3 job: 10 gives "0 0/10 * * * ?".
            cronExpression = "0 0/" + durationToExecuteJobInMinutes.ToString() + " * * * ?"; //every "n" minutes

            try
            {
                RecurringJob.RemoveIfExists("Tasks-AzureSendFilestoBlobStoreageService");
                RecurringJob.AddOrUpdate("Tasks-AzureSendFilestoBlobStoreageService", () => ZentaVik.AzureUtility.CopyContents(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobForAzureFileTransferUtality Job ", ex);
            }
            return "Copy to Azure BloB Storeage is started.";
        }

        public static string CreateJobs4FailTransaction()
        {
            // When the setting is empty, nothing is scheduled and "" is returned.
            string timeToExecuteJob = Shared.Value("PaymentGateway_TimeToExecuteJob");
            if (String.IsNullOrEmpty(timeToExecuteJob))
                return "";
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            try
            {
                // TimeSpan.Parse reads "01:30" as 1 hour 30 minutes, but reads a plain "15" as 15
                // days, so Hours and Minutes are both 0. A text it cannot parse throws into the
                // catch below, and the job is not registered.
                var t = TimeSpan.Parse(timeToExecuteJob);
                var hours = t.Hours;
                var mins = t.Minutes;
                // With "01:30" the cron is "0 30 1 * * ?", daily at 01:30; days in the TimeSpan
                // are ignored.
                cronExpression = $"0 {mins} {hours} * * ?";
                RecurringJob.RemoveIfExists("Tasks-CheckFailTransaction");
                RecurringJob.AddOrUpdate("Tasks-CheckFailTransaction", () => ZendeFen.Job.CheckFailTransaction_Job.GetFailTransaction(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error("Error in HangfireJobIntializer.CJobs4FailTransaction Job", ex);
            }
            return "Check Fail Transaction";
        }

        /// <summary>
        /// a job to synchronise Airline TicketNo from Amadeus Data Sync helper
        /// </summary>
        public static string CreateJobs4TicketNumberSync()
        {
            // An empty setting defaults to 15 minutes, so the ticket sync is on unless the setting
            // is set explicitly to 0.
            int timeToExecuteJob = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("TicketNumberSync_TimeToExecuteJob")) ? "15" : Shared.Value("TicketNumberSync_TimeToExecuteJob"));

            // A value of 0 turns the job off, since a zero step would not make a usable cron.
            if (timeToExecuteJob == 0)
                return "";
            int durationToExecuteJobInMinutes = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            durationToExecuteJobInMinutes = timeToExecuteJob;

            // For 15: "0 0/15 * * * ?", four runs an hour.
            cronExpression = "0 0/" + durationToExecuteJobInMinutes.ToString() + " * * * ?"; //every "n" minutes

            try
            {
                RecurringJob.RemoveIfExists("Tasks-TicketNumberSync");
                RecurringJob.AddOrUpdate("Tasks-TicketNumberSync", () => ZendeFen.Job.TicketNumberSync_Job.TicketNumberSyncData(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4TicketNumberSync Job ", ex);
            }

            return "TicketNumber Sync Job is Created.";
        }


        /// <summary>
        /// a job to Lock the Customer Who exceed Cards Limit
        /// </summary>
        public static string CreateJobs4CustomerLimitExceeded()
        {
            var hh = 0;
            var mm = 0;
            string cron = "0 0 * * * ?";
            // The expected format is "HH:MM". An empty setting becomes "", so the no-colon branch
            // below applies.
            string timeToExecute = String.IsNullOrEmpty(Shared.Value("CronJob_CustomerLimitTime")) ? "" : Shared.Value("CronJob_CustomerLimitTime");
            // With a colon and exactly two parts, the parts set the time. With a colon but another
            // part count, such as "10:30:00", hh and mm stay 0 and the job runs at midnight.
            if (timeToExecute.Contains(":"))
            {
                var time = timeToExecute.Split(':');
                // Each part is parsed on its own; a non-numeric part throws here, before the try
                // block.
                if (time.Length == 2)
                {
                    hh = Convert.ToInt32(time[0]);
                    mm = Convert.ToInt32(time[1]);
                }

            }
            else
            {
                // Without a colon, including an empty setting, the check runs daily at 23:59.
                hh = 23;
                mm = 59;
            }

            // For "08:15" this gives "0 15 8 * * ?", daily at 08:15:00.
            cron = "0 " + mm + " " + hh + " * * ?";

            try
            {
                RecurringJob.RemoveIfExists("Tasks-CheckCustomerLimitExceeded");
                RecurringJob.AddOrUpdate("Tasks-CheckCustomerLimitExceeded", () => ZendeFen.Job.CheckCustomerLimitExceeded_Job.GetCustomerLimitExceeded(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4CustomerLimitExceeded Job ", ex);
            }

            return "Check Fail CustomerLimitExceeded";
        }

        /// <summary>
        /// a job to API Call to Sync all systems to Sabre Profiles
        /// </summary>
        public static string CreateJobs4SabreProfileSync()
        {
            // Profile sync is off unless the switch holds a non-zero integer.
            int IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Sabre_ProfileSyncActive")) ? "0" : Shared.Value("Sabre_ProfileSyncActive"));
            if (IsActive == 0)
                return "";

            int hh = 0;
            int mm = 0;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // The scheduler time is taken from the cached config list, not from Shared.Value. If
            // no entry has this key, reading Val throws.
            var time = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Sabre_ProfileSyncScheduler").SingleOrDefault().Val;

            // Only an "HH:MM" value sets the time; any other shape keeps 00:00.
            string[] t = time.Split(':');
            if (t.Length == 2)
            {
                hh = Convert.ToInt32(t[0]);
                mm = Convert.ToInt32(t[1]);
            }

            // For "02:45": "0 45 2 * * ?", daily at 02:45.
            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule


            // Starts from the configured base address, which the branch below may replace.
            String reqData = OBVATOStaticData.initialRequest;
            // With a live request the URL is the request's address plus "/api/ProfileSync".
            // Without one it is the configured initial request plus
            // "/api/ProfileSync/ProfileSync".
            if (HttpContextHelper.Current != null)
            {
                reqData = HttpContextHelper.Current.Request.Scheme + "://" + HttpContextHelper.Current.Request.Host + HttpContextHelper.Current.Request.PathBase;
                reqData += "/api/ProfileSync";
            }
            else
            {
                reqData += "/api/ProfileSync" + "/ProfileSync";
            }
            try
            {
                RecurringJob.RemoveIfExists("Tasks-ProfileSync");
                // Hangfire serializes the reqData argument when the job is registered, so every
                // run calls the URL built at that moment, even if the host later changes.
                RecurringJob.AddOrUpdate("Tasks-ProfileSync", () => ZendeFen.Classes.CommonUtility.GetResponse(reqData), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4SabreProfileSync Job ", ex);
            }

            return "Sabre Profile Job is Created.";
        }

        public static string CreateJobs4CurrencyAutoSync()
        {

            // Currency refresh runs only when this switch is a non-zero integer.
            int IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Currency_Fixer_RefreshIsActive")) ? "0" : Shared.Value("Currency_Fixer_RefreshIsActive"));
            if (IsActive == 0)
                return "";

            int hh = 0;
            int mm = 0;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // The refresh time comes from the cached config list in "HH:MM" form; a missing key
            // makes Val throw.
            var time = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Currency_Fixer_RefreshTime").SingleOrDefault().Val;
            string[] t = time.Split(':');
            if (t.Length == 2)
            {
                hh = Convert.ToInt32(t[0]);
                mm = Convert.ToInt32(t[1]);
            }

            // For "06:00": "0 0 6 * * ?", once a day at 06:00.
            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-CurrencyAutoSync");
                // The sync is invoked with an empty string argument, which is stored with the job
                // and passed on every run.
                RecurringJob.AddOrUpdate("Tasks-CurrencyAutoSync", () => ZendeFen.Classes.CurrencyAutoSync.CurrencyAutoSyncData(""), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4CurrencyAutoSync Job ", ex);
            }
            return "Currency Sync Job is Created.";
        }

        /// <summary>
        /// a job to Sync TopDestination Data From API to database 
        /// </summary>
        public static string CreateJob4TopDestinationAutoSync()
        {
            // The top-destination refresh runs only when this flag is a non-zero integer.
            int enable = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("TopDestination_Enable")) ? "0" : Shared.Value("TopDestination_Enable"));
            if (enable == 0)
                return "";

            int hh = 0;
            int mm = 0;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // Same "HH:MM" lookup as the other daily jobs; a value with no colon leaves the run at
            // midnight.
            var time = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "TopDestination_RefreshTime").SingleOrDefault().Val;
            string[] t = time.Split(':');
            if (t.Length == 2)
            {
                hh = Convert.ToInt32(t[0]);
                mm = Convert.ToInt32(t[1]);
            }

            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-TopDestinationAutoSync");
                // As with the currency sync, "" is the stored argument for every run.
                RecurringJob.AddOrUpdate("Tasks-TopDestinationAutoSync", () => ZendeFen.Classes.TopDestinationAutoSync.TopDestinationAutoSyncData(""), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJob4TopDestinationAutoSync Job ", ex);
            }
            return "TopDestination Sync Job is Created.";
        }

        /// <summary>
        /// a job to FetchSupplierNotificationMail
        /// </summary>
        public static string CreateJob4SupplierNotification()
        {
            // The supplier mail time is fixed in code at 09:40 and is not read from configuration.
            int hh = 9;
            int mm = 40;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM

            // Gives "0 40 9 * * ?", daily at 09:40; the midnight value assigned above is always
            // overwritten.
            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-SupplierNotificationMail");
                RecurringJob.AddOrUpdate("Tasks-SupplierNotificationMail", () => VALDEDOR.ProfileBL.FetchSupplierNotificationMail(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJob4SupplierNotification Job ", ex);
            }
            return "Job is Created";
        }

        public static string CreateJobs4VisaBotEmail()
        {

            // The job is scheduled only when the visa service reports at least one configured
            // robot, checked once at registration.
            var isBotConfigure = VALDEDOR.Visa.VisaServiceBL.IsAnyRobotConfigure();

            if (!isBotConfigure)
                return "";

            string hh = "*/5";
            string mm = "0";
            string cron = "0 0 0 * * ?"; //everyday at 12 AM

            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-CheckVisaBotWorkingOrNot");
                RecurringJob.AddOrUpdate("Tasks-CheckVisaBotWorkingOrNot", () => ZendeFen.Job.CheckVisaBotWorking_Job.GetVisaBotEmailWorking(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4VisaBotEmail Job ", ex);
            }
            return "Check VisaBotEmail";
        }

        /// <summary>
        /// a job to PesapalPending Status
        /// </summary>
        public static string CreateJobs4PesapalPendigStatusCheck()
        {
            // Unlike the other interval jobs, an empty value defaults to 0, so Pesapal polling is
            // off until an interval is configured.
            int timeToExecuteJob = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Pesapal_TimeToExecuteJob")) ? "0" : Shared.Value("Pesapal_TimeToExecuteJob"));

            // A zero interval turns the job off and returns "".
            if (timeToExecuteJob == 0)
                return "";
            int durationToExecuteJobInMinutes = 0;
            string cronExpression = "0 0 0 * * ?"; //everyday at 12 AM

            durationToExecuteJobInMinutes = timeToExecuteJob;

            cronExpression = "0 0/" + durationToExecuteJobInMinutes.ToString() + " * * * ?"; //every "n" minutes

            try
            {
                RecurringJob.RemoveIfExists("Tasks-CheckPesapalPendingPaymentStatus");
                RecurringJob.AddOrUpdate("Tasks-CheckPesapalPendingPaymentStatus", () => VALDEDOR.Payment.PesaPalBL.PaymentInquiry(), cronExpression);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4PesapalPendigStatusCheck Job ", ex);
            }
            return "Check PesapalStatus";
        }

        /// <summary>
        /// a job to check and notify price alert through email and unsubscribe currently
        /// </summary>
        public static string CreateJobs4PriceAlert()
        {

            // Both the interval and the switch default to 0 when empty, and either being 0 turns
            // the alert off.
            var runEveryMinutes = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("PriceAlert_RunEveryMinutes")) ? "0" : Shared.Value("PriceAlert_RunEveryMinutes"));
            var isPriceAlertActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("PriceAlert_IsActive")) ? "0" : Shared.Value("PriceAlert_IsActive"));
            int hh = 0;
            int mm = runEveryMinutes;
            // The alert reaches this check only after both settings have been read, so a
            // non-numeric interval throws even when the alert is off.
            if (isPriceAlertActive == 0)
                return "";
            if (runEveryMinutes == 0)
                return "";
            string cron = "";


            // The old schedule is removed before the cron is chosen, and outside the try block.
            RecurringJob.RemoveIfExists("Tasks-PriceAlert");
            if (runEveryMinutes < 60)
            {
                cron = "0 */" + mm + " * * * ?";
            }
            else
            {
                hh = runEveryMinutes / 60;
                cron = "0 00 */" + hh + " * * ?";
            }



            try
            {
                RecurringJob.AddOrUpdate("Tasks-PriceAlert", () => ZendeFen.Controllers.PriceAlertController.CheckCurrentPriceFromAPI(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4PriceAlert Job ", ex);
            }
            return "Job is Created.";
        }

        /// <summary>
        /// a job to Air Arabia Segment
        /// </summary>
        public static string CreateJobs4AASegment()
        {
            // Segment file creation runs only when this flag is a non-zero integer.
            int IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("AA_IsSegmentFileCreate")) ? "0" : Shared.Value("AA_IsSegmentFileCreate"));
            if (IsActive == 0)
                return "";

            int hh = 0;
            int mm = 0;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // The refresh time is read from the cached config list; "HH:MM" sets the time, and any
            // other shape keeps midnight.
            var time = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "AA_SegmentFileFixerRefreshTime").SingleOrDefault().Val;
            string[] t = time.Split(':');
            if (t.Length == 2)
            {
                hh = Convert.ToInt32(t[0]);
                mm = Convert.ToInt32(t[1]);
            }

            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-AirArabiaSegment");
                RecurringJob.AddOrUpdate("Tasks-AirArabiaSegment", () => ZendeFen.Job.AirArabiaSegment_Job.GenerateSegment(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4AASegment Job ", ex);
            }
            return "AA Segment File Job is Created.";
        }

        public static string CreateJobs4BrokenTransaction()
        {
            // The broken-transaction check has a fixed five-minute interval and no on/off switch.
            var runEveryMinutes = 5;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM

            // Gives "0 0/5 * * * ?", twelve runs an hour.
            cron = "0 0/" + runEveryMinutes.ToString() + " * * * ?"; //every "n" minutes

            try
            {
                RecurringJob.RemoveIfExists("Tasks-CheckBrokenTransaction");
                RecurringJob.AddOrUpdate("Tasks-CheckBrokenTransaction", () => ZendeFen.Job.CheckBrokenTransaction_Job.GetBrokenTransaction(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4BrokenTransaction Job ", ex);
            }
            return "Check Broken Transaction";
        }

        /// <summary>
        /// a job to Active DeActive Expedia Hotel
        /// </summary>
        public static string CreateJobs4ExpediaHotelActiveDeActive()
        {
            // Expedia hotel activation runs only when this flag is a non-zero integer.
            int IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Expedia_IsActive")) ? "0" : Shared.Value("Expedia_IsActive"));
            if (IsActive == 0)
                return "";
            int hh = 0;
            // The fixed time of 00:01 gives "0 1 0 * * ?", one minute after midnight each day.
            int mm = 1;
            string cron = "0 0 0 * * ?";          
            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-ExpediaHotelActiveDeActive");
                RecurringJob.AddOrUpdate("Tasks-ExpediaHotelActiveDeActive", () => ZendeFen.Job.ExpediaHotelActiveDeActive_Job.HotelActiveDeActive(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4 Expedia Hotel Active DeActive", ex);
            }
            return "Expedia Hotel Active DeActive File Job is Created.";
        }

        /// <summary>
        /// HotelCancellationNotificationMail
        /// </summary>
        public static string CreateJobs4HotelFreeCancelNotification()
        {
            // The free-cancellation mail has no switch or setting; its time is fixed at 23:59.
            int hh = 0;
            int mm = 0;
            string cron = "0 0 * * * ?";       
            hh = 23;
            mm = 59;
            // Gives "0 59 23 * * ?", daily at 23:59.
            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-HotelCancelNotificationMail");
                RecurringJob.AddOrUpdate("Tasks-HotelCancelNotificationMail", () => VALDEDOR.Hotel.HotelCommonBL.FetchHotelFreeCancelNotification(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4 Free Hotel Cancel Notification Job", ex);
            }
            return "Free Hotel Cancel Notification Mail is Created.";
        }
        /// <summary>
        /// PendingPayLaterBookingsNotificationMail
        /// </summary>
        public static string CreateJobs4PendingPayLaterBookingsNotification()
        {
            int hh = 0;
            int mm = 0;
            // The default run is 01:00; a valid "HH:MM" setting below replaces it.
            string cron = "0 0 * * * ?";
            hh = 1;
            mm = 0;
            cron = "0 " + mm + " " + hh + " * * ?";
            try
            {
                // The switch is read inside the try, so an unparsable value is logged, not thrown,
                // and no job is changed.
                int enableB2BPayLater = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("B2B_EnablePayLater")) ? "0" : Shared.Value("B2B_EnablePayLater"));
                if (enableB2BPayLater == 1)
                {
                    // Both settings fall back to "" when empty.
                    string dailyPayLaterJobTiming = String.IsNullOrEmpty(Shared.Value("MISC_HotelPayLaterJobTiming")) ? "" : Shared.Value("MISC_HotelPayLaterJobTiming");

                    // This time zone id is used below for the schedule, so the configured HH:MM is
                    // taken as wall-clock time in that zone.
                    string systemTimeZone = String.IsNullOrEmpty(Shared.Value("Default_SystemTimeZoneId")) ? "" : Shared.Value("Default_SystemTimeZoneId");

                    if (!String.IsNullOrEmpty(dailyPayLaterJobTiming) && (dailyPayLaterJobTiming.Contains(":")))
                    {
                        //HH:MM
                        var time = dailyPayLaterJobTiming.Split(':');
                        if (time.Length == 2)
                        {
                            hh = Convert.ToInt32(time[0]);
                            mm = Convert.ToInt32(time[1]);
                        }

                    }
                    // For "03:30": "0 30 3 * * ?". Without a valid setting it stays "0 0 1 * * ?".
                    cron = "0 " + mm + " " + hh + " * * ?";
                    // FindSystemTimeZoneById throws when the id is unknown, including the ""
                    // fallback. The exception is logged by the catch, and the old job has not yet
                    // been removed at this point.
                    TimeZoneInfo systemTimeInfo = TimeZoneInfo.FindSystemTimeZoneById(systemTimeZone);
                    RecurringJob.RemoveIfExists("Tasks-PendingPayLaterBookingsNotification");
                    // This overload adds the time zone and the queue name "default" to the
                    // recurring job.
                    RecurringJob.AddOrUpdate("Tasks-PendingPayLaterBookingsNotification", () => VALDEDOR.Hotel.HotelCommonBL.FetchPendingPayLaterBookingsNotification(), cron, systemTimeInfo, "default");
                }
                else
                {
                    // With pay-later turned off, any existing schedule is removed, so switching
                    // the setting off also stops a job registered earlier.
                    RecurringJob.RemoveIfExists("Tasks-PendingPayLaterBookingsNotification");
                }

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4 Free Hotel Cancel Notification Job", ex);
            }
            return "Pending Pay Later Bookings Notification Mail is Created.";
        }

        /// <summary>
        /// PendingPayLaterBookingsCancel
        /// </summary>
        public static string CreateJobs4PendingPayLaterBookingsCancel()
        {
            // Uses the same settings and default time as the pay-later notification job, so both
            // jobs fire at the same configured time.
            int hh = 0;
            int mm = 0;
            string cron = "0 0 * * * ?";
            hh = 1;
            mm = 0;
            cron = "0 " + mm + " " + hh + " * * ?";
            try
            {
                // Only the value 1 turns it on; any other integer goes to the removal branch.
                int enableB2BPayLater = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("B2B_EnablePayLater")) ? "0" : Shared.Value("B2B_EnablePayLater"));
                if (enableB2BPayLater == 1)
                {
                    string dailyPayLaterJobTiming = String.IsNullOrEmpty(Shared.Value("MISC_HotelPayLaterJobTiming")) ? "" : Shared.Value("MISC_HotelPayLaterJobTiming");

                    string systemTimeZone = String.IsNullOrEmpty(Shared.Value("Default_SystemTimeZoneId")) ? "" : Shared.Value("Default_SystemTimeZoneId");

                    if (!String.IsNullOrEmpty(dailyPayLaterJobTiming) && (dailyPayLaterJobTiming.Contains(":")))
                    {
                        //HH:MM
                        var time = dailyPayLaterJobTiming.Split(':');
                        if (time.Length == 2)
                        {
                            hh = Convert.ToInt32(time[0]);
                            mm = Convert.ToInt32(time[1]);
                        }

                    }
                    cron = "0 " + mm + " " + hh + " * * ?";
                    // The same time-zone lookup as the notification job; an unknown id throws
                    // before the existing job is touched.
                    TimeZoneInfo systemTimeInfo = TimeZoneInfo.FindSystemTimeZoneById(systemTimeZone);
                    RecurringJob.RemoveIfExists("Tasks-PendingPayLaterBookingsCancel");
                    // The job is registered with the configured zone and queue name "default", as
                    // the notification job is.
                    RecurringJob.AddOrUpdate("Tasks-PendingPayLaterBookingsCancel", () => VALDEDOR.Hotel.HotelCommonBL.FetchPendingPayLaterBookingsCancel(), cron, systemTimeInfo, "default");
                }
                else
                {
                    // When pay-later is turned off, the cancel job is removed.
                    RecurringJob.RemoveIfExists("Tasks-PendingPayLaterBookingsCancel");
                }

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4 Free Hotel Cancel Cancel Job", ex);
            }
            return "Pending Pay Later Bookings Cancel Mail is Created.";
        }

        /// <summary>
        /// OverStayNotification
        /// </summary>
        /// <returns></returns>
        public static string CreateJob4OverStayNotification()
        {
            // An empty switch counts as off.
            int IsActive = Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Visa_OverstayEmailCronJobIsActive")) ? "0" : Shared.Value("Visa_OverstayEmailCronJobIsActive"));
            if (IsActive == 0)
            {
                // Turning the switch off deletes the stored schedule, so the notification stops
                // rather than keeping its last cron.
                RecurringJob.RemoveIfExists("Tasks-OverStayNotification");
                return "";
            }
            int hh = 0;
            int mm = 0;
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // The time comes from the cached config list; if no entry has this key, reading Val
            // throws before the empty check below.
            var time = TalviNex.OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "Visa_OverStayNotificationRefreshTime").SingleOrDefault().Val;
            // An empty or null time returns "" without touching any existing schedule under this
            // id.
            if (time == "" || time == null)
                return "";
            // "HH:MM" sets the time; any other shape keeps 00:00, giving "0 0 0 * * ?".
            string[] t = time.Split(':');
            if (t.Length == 2)
            {
                hh = Convert.ToInt32(t[0]);
                mm = Convert.ToInt32(t[1]);
            }

            cron = "0 " + mm + " " + hh + " * * ?"; // dynamic schedule
            try
            {
                RecurringJob.RemoveIfExists("Tasks-OverStayNotification");
                RecurringJob.AddOrUpdate("Tasks-OverStayNotification", () => ZendeFen.Job.OverstayNotification.SendOverstayEmailNotification(), cron);

            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CreateJob4OverStayNotification Job ", ex);
            }
            return "Job is Created";
        }

        /// <summary>
        /// The Quartz mail jobs: birthday greetings and document expiry reminders
        /// </summary>
        public static string CreateJobs4UserNotifyMail()
        {
            // Daily at 00:00, with no switch: the birthday mail takes the users born on the day it runs.
            string cron = "0 0 0 * * ?"; //everyday at 12 AM
            // Both mail jobs share the try block, so an exception from the first call skips
            // registration of the second.
            try
            {
                RecurringJob.RemoveIfExists("Tasks-BirthdayGreetingMail");
                // The generic overload asks Hangfire to create a BirthdayGreetingMail instance
                // through its job activator on each run and call Execute with a null argument.
                RecurringJob.AddOrUpdate<ZendeFen.Job.BirthdayGreetingMail>("Tasks-BirthdayGreetingMail", j => j.Execute(null), cron);
                RecurringJob.RemoveIfExists("Tasks-DocumentExpiredMail");
                // The document-expiry mail uses the same daily cron and is created and called the
                // same way as the birthday job.
                RecurringJob.AddOrUpdate<ZendeFen.Job.DocumentExpiredMail>("Tasks-DocumentExpiredMail", j => j.Execute(null), cron);
            }
            catch (Exception ex)
            {
                Log.Error(" Error in HangfireJobIntializer.CJobs4UserNotifyMail Job ", ex);
            }
            return "User Notify Mail Job is Created.";
        }
        #endregion
    }
}
