/*
 * One audit log entry: module, main record, changed fields with new and old values, the action,
 * its source, IP address, user name, a reference id and the action date. This type uses a
 * block-scoped namespace, unlike the file-scoped ones around it.
 */
using System;

namespace MELTAFEN.Models
{
    public class sp_AuditLogResult
    {
        public int AuditID
        {
            get; set;
        }

        public string Module
        {
            get; set;
        }

        public string MainRecord
        {
            get; set;
        }

        /// <summary>
        /// Fields, NewValue and OldValue are single strings, so several changed fields arrive as
        /// one text value in each.
        /// </summary>
        public string Fields
        {
            get; set;
        }

        public string NewValue
        {
            get; set;
        }

        public string OldValue
        {
            get; set;
        }

        public string ActionPerformed
        {
            get; set;
        }

        public string Source
        {
            get; set;
        }

        public string IPAddress
        {
            get; set;
        }

        public string UserName
        {
            get; set;
        }

        /// <summary>
        /// Non-nullable int, so it reads 0 when no reference applies.
        /// </summary>
        public int ReferenceID
        {
            get; set;
        }

        /// <summary>
        /// Non-nullable DateTime, so every entry carries a date, and an unset one shows as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ActionDate
        {
            get; set;
        }
    }
}
