/*
 * Holds one audited change: table and record, key values, before and after column values, changed
 * column names, the action type and time, and the user name and IP address behind it.
 */
using MELTAFEN.Models;
using System;
using System.Collections.Generic;

namespace MELTAFEN.Audit
{

   public class AuditEntry
    {
        /// <summary>
        /// Audit_Logger.Audit writes every property here except MainRecord and AuditLogs.
        /// </summary>
        public String MainRecord { get; set; }
        public String TableName { get; set; }
        public Dictionary<string, object> KeyValues { get; set; }
        public Dictionary<string, object> OldValues { get; set; }
        public Dictionary<string, object> NewValues { get; set; }
        public List<string> ChangedColumns { get; set; }
        public string AuditType { get; set; }
        public DateTime ActionDate { get; set; }

        public String UserName { get; set; }

        public String IpAddress { get; set; }

        public List<AuditLog> AuditLogs { get; set; }
    }
}
