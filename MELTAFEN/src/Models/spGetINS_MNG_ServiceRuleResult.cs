/*
 * Insurance service fee rule with an amount or percentage, apply date, apply-to target and apply
 * way. It also holds the customer group, provider, service type and execution sequence, retain and
 * active flags, and audit columns.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetINS_MNG_ServiceRuleResult
    {
        public decimal? Amount { get; set; }
        public DateTime? ApplyOn { get; set; }
        public string ApplyTo { get; set; }
        public string ApplyWay { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CustomerGroupID { get; set; }
        public string ExecutionSequence { get; set; }
        public int? FilterRuleId { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsRetain { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// Percentage and ExecutionSequence are strings while Amount is a decimal, so they must be
        /// parsed before use.
        /// </summary>
        public string Percentage { get; set; }
        public string Provider { get; set; }
        public string Remarks { get; set; }
        public string SFType { get; set; }
        public string ServiceType { get; set; }
    }
}
