/*
 * Writes audit messages through the log4net logger named "AuditLogger", using one private instance
 * that is built when the type is first used. Both static Audit overloads wrap their input in an
 * anonymous object tagged with Category "AUDIT" and log it at Info level. The AuditEntry overload
 * groups the IP address and user name under Identity and the change details under Audit.
 */
using log4net;
using log4net.Core;

namespace MELTAFEN.Audit
{
    public class Audit_Logger
    {
        protected log4net.ILog monitoringLogger;
        protected log4net.ILog auditLogger;
        /// <summary>
        /// Static, but set in the instance constructor, so it is assigned only once _instance is
        /// created.
        /// </summary>
        protected static log4net.ILog debugLogger;

        private static readonly Audit_Logger _instance = new Audit_Logger();

        private Audit_Logger()
        {
            monitoringLogger = LogManager.GetLogger("MonitoringLogger");
            auditLogger = LogManager.GetLogger("AuditLogger");
            debugLogger = LogManager.GetLogger("DebugLogger");
        }


        public static void Audit(string text, object data)
        {
            var message = new { Category = "AUDIT", Text = text, Data = data };
            _instance.auditLogger.Info(message);
        }

        public static void Audit(string text, AuditEntry objauditEntry)
        {
            var message = new
            {
                Category = "AUDIT",
                Date = objauditEntry.ActionDate,
                Text = text,
                Identity = new { objauditEntry.IpAddress, objauditEntry.UserName },
                Audit = new { objauditEntry.TableName, objauditEntry.AuditType, objauditEntry.ActionDate, objauditEntry.KeyValues, objauditEntry.OldValues, objauditEntry.NewValues, objauditEntry.ChangedColumns }
            };

            // ActionDate is written twice: as Date at the top level and again inside Audit.
            _instance.auditLogger.Info(message);
        }
    }
}
