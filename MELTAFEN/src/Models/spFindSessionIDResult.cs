/*
 * Holds one pooled session entry with its supplier, session id, timestamps, status flags and text
 * fields.
 */
using System;

namespace MELTAFEN.Models
{
    public class spFindSessionIDResult
    {

        public long SessionPoolId { get; set; }
        public string Supplier { get; set; }
        public string SessionId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        /// <summary>
        /// Status and Allocate are nullable bools, so each has three states: true, false or unset.
        /// </summary>
        public Nullable<bool> Status { get; set; }
        public Nullable<bool> Allocate { get; set; }
        public string Type { get; set; }
        public string PCC { get; set; }
        public string SignIn { get; set; }
    }
}
