/*
 * Holds one configuration entry as a key and a string value, with audit fields and flags; the
 * bools, int and dates cannot be null and read as false, 0 and DateTime.MinValue when unset.
 */
using System;

namespace MELTAFEN.Models
{
    public class spConfigSettingExportResult
    {

        public string KeyName { get; set; }
        public string Val { get; set; }
        public string Description { get; set; }
        public bool DisplayForOther { get; set; }
        public int UserId { get; set; }
        public string IpAddress { get; set; }
        public System.DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Is_Encrypt and DoNotOverWrite are flags only; the class neither encrypts Val nor guards
        /// it against overwrite.
        /// </summary>
        public bool Is_Encrypt { get; set; }
        public bool DoNotOverWrite { get; set; }
        public string Action { get; set; }
    }
}
