/*
 * Plain record of one UDID master entry: caption type, attribute and dependent UDID ids, captions,
 * UDID set, corporate, values, rule id and audit fields.
 */
using System;

namespace TalviNex.AdminModel
{
    public class UDIDMasterModel
    {
        public string CaptionType { get; set; }
        public int AttributeId { get; set; }
        /// <summary>
        /// DependentUDID, UDID and UDIDSET are nullable ints, while AttributeId and RuleId are not
        /// and read as 0 when unset.
        /// </summary>
        public int? DependentUDID { get; set; }
        public string CaptionName { get; set; }
        public int? UDID { get; set; }
        public string UDIDCaption { get; set; }
        public int? UDIDSET { get; set; }
        public string UDIDSetCaption { get; set; }
        public string Corporate { get; set; }
        public string UDIDValue { get; set; }
        public string UDIDSETValue { get; set; }
        public int RuleId { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
    }
}
