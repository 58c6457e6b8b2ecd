/*
 * Checks that Log.Error reaches Logs/Monitoring.log through MonitoringLogger, with the exception
 * text, and that Log.Audit writes text and data to Logs/Audit.log. log4net is configured from the
 * log4net.config in the output folder. A fresh GUID in each entry tells this run's lines apart
 * from earlier ones in the same files.
 */
using System.Reflection;
using global::ZentaVik;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    [Collection("ZentaVik static state")]
    public class LogTests
    {
        [Fact]
        public void ErrorsAndAuditEntriesReachTheirLogFiles()
        {
            log4net.Config.XmlConfigurator.Configure(log4net.LogManager.GetRepository(Assembly.GetEntryAssembly()), new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config")));
            string marker = Guid.NewGuid().ToString();

            Log.Error("Booking failed " + marker, new InvalidOperationException("no seat"));
            Log.Audit("Ticket issued", new { Pnr = marker });
            // Buffered appenders are flushed, waiting up to 5000 ms, so the files are complete
            // before they are read.
            log4net.LogManager.Flush(5000);

            string monitoring = ReadShared(Path.Combine(AppContext.BaseDirectory, "Logs", "Monitoring.log"));
            Assert.Contains("ERROR MonitoringLogger - Booking failed " + marker, monitoring);
            Assert.Contains("no seat", monitoring);
            // The anonymous object is written in its ToString form, { Pnr = ... }.
            Assert.Contains("Text = Ticket issued, Data = { Pnr = " + marker, ReadShared(Path.Combine(AppContext.BaseDirectory, "Logs", "Audit.log")));
        }

        /// <summary>
        /// The file is opened with FileShare.ReadWrite so it can be read while log4net still holds
        /// it open for writing.
        /// </summary>
        private static string ReadShared(string path)
        {
            using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream).ReadToEnd();
        }
    }
}
