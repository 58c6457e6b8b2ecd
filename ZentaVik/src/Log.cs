/*
 * Exposes static logging calls over three log4net loggers, which the single private instance
 * fetches by name when the class is first used. Debug goes to DebugLogger, Info through Fatal go
 * to MonitoringLogger, and Audit and Activity send anonymous objects to AuditLogger at Info level,
 * leaving their rendering to the log4net configuration.
 */
using log4net;
using STPSessionHelper;
using System;
namespace ZentaVik
{

    public class Log
    {
        public static int searchId { get; set; }

        /// <summary>
        /// The static initializer runs the private constructor before any static member is used,
        /// which also assigns the static debugLogger, so Debug works without going through
        /// _instance.
        /// </summary>
        private static readonly Log _instance = new Log();     

        protected log4net.ILog monitoringLogger;
        protected static log4net.ILog debugLogger;
        protected ILog auditLogger;

        // Create a private constuctor
        private Log()
        {
            monitoringLogger = LogManager.GetLogger("MonitoringLogger");
            debugLogger = LogManager.GetLogger("DebugLogger");
            auditLogger = LogManager.GetLogger("AuditLogger");
        }

        public static void Debug(string message)
        {
            debugLogger.Debug(message);
        }
        public static void Debug(string message, Exception exception)
        {
            debugLogger.Debug(message, exception);
        }

        public static void Info(string message)
        {
            _instance.monitoringLogger.Info(message);
        }
        public static void Info(string message, Exception exception)
        {
            _instance.monitoringLogger.Info(message, exception);
        }

        public static void Warn(string message)
        {
            _instance.monitoringLogger.Warn(message);
        }
        public static void Warn(string message, Exception exception)
        {
            _instance.monitoringLogger.Warn(message, exception);
        }

        public static void Error(string message)
        {
            _instance.monitoringLogger.Error(message);
        }
        public static void Error(string message, Exception exception)
        {
            _instance.monitoringLogger.Error(message, exception);
        }

        public static void Fatal(string message)
        {
            _instance.monitoringLogger.Fatal(message);
        }
        public static void Fatal(string message, Exception exception)
        {
            _instance.monitoringLogger.Fatal(message, exception);
        }

        public static void Audit(string text, object data)
        {
            // Audit entries carry LogSource "AUDIT" and activity entries "Activity" in the same
            // logger.
            var request = new
            {
                LogSource = "AUDIT",
                Text = text,
                Data = data
            };
            _instance.auditLogger.Info(request);
        }

        public static void Activity(string Activity, string Status, string Message, string UserName)
        {
            // Activity records the client IP from the session helper and a UTC timestamp together
            // with the caller's user name and the activity, status and message.
            string clientIPAddress = SessionHelper.GetClientIPAddress();
            var request = new
            {
                LogSource = "Activity",
                Date = DateTime.UtcNow,
                UserData = new { ClientIPAddress = clientIPAddress, UserName = UserName },
                Activity = new { Activity = Activity, Status = Status, Message = Message }
            };
            _instance.auditLogger.Info(request);
        }

    }
}
