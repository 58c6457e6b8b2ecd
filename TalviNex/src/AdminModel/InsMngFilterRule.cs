/*
 * Holds one filter rule for a service type and provider: how and to whom an amount of a given
 * SFType applies, and what it applies on. It also carries an execution order, a retain flag, a
 * coupon, a product name, remarks and an optional customer group.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class InsMngFilterRule
    {
        public int FilterRuleId { get; set; }
        [Required]
        public string ServiceType { get; set; }
        public string Provider { get; set; }
        public string ApplyType { get; set; }
        public string SFType { get; set; }

        public string ApplyWay { get; set; }
        public string ApplyTo { get; set; }
        public string ApplyToId { get; set; }
        public decimal Amount { get; set; }
        public bool IsActive { get; set; }
        public string ApplyOn { get; set; }
        public int ExecutionSequence { get; set; }
        public bool IsRetain { get; set; }
        public string CouponCode { get; set; }
        public string Remarks { get; set; }
        public string Product_Name { get; set; }

        /// <summary>
        /// Nullable, so a rule may carry no customer group.
        /// </summary>
        public int? CustomerGroupID { get; set; }
    }
}
