/*
 * Holds one approval rule, with per-product limits and switches under the Air_, Hotel_, Insurance_
 * and MNG_ prefixes plus ordering and ownership fields. ApprovalRuleId is the only non-nullable
 * member. Every limit and flag may be null, so null stays distinct from 0 or false. There is no
 * logic, so the type does not check that related limits make sense together.
 */
using System;
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class Usp_getApprovalruleListResult
    {
        public int ApprovalRuleId { get; set; }

        public string Name { get; set; }

        public bool? StrictFilter { get; set; }

        public bool? AllowLPO { get; set; }

        public bool? DirectBooking { get; set; }

        /// <summary>
        /// A check such as fare &gt; Air_Amount is false whenever Air_Amount is null, because
        /// lifted comparisons involving null always yield false.
        /// </summary>
        public decimal? Air_Amount { get; set; }
        
        public string Air_Class { get; set; }

        public bool? Air_RefundableOnly { get; set; }

        public int? Air_Adult { get; set; }

        public int? Air_Child { get; set; }

        public string Air_Country { get; set; }

        public string Air_City { get; set; }

        public string Air_AirlineCode { get; set; }

        public int? Hotel_days { get; set; }

        public decimal? Hotel_Amount { get; set; }

        public int? Hotel_Rating { get; set; }

        public bool? Hotel_RefundableOnly { get; set; }

        public string Hotel_Country { get; set; }

        public string Hotel_City { get; set; }

        public decimal? Insurance_Amount { get; set; }

        public string Insurance_Country { get; set; }

        public decimal? MNG_Amount { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public int? CorporateId { get; set; }

        public string TypeOfRules { get; set; }

        public int? TripTypeId { get; set; }

        /// <summary>
        /// Preference is an int? and Priority further down is a short?, so they are two separate
        /// ordering values.
        /// </summary>
        public int? Preference { get; set; }

        public string AirLine { get; set; }

        public decimal? Air_PerMarginfromlowestfare { get; set; }

        /// <summary>
        /// The matching Air_MaxTravelTime is declared further down, and both are int?.
        /// </summary>
        public int? Air_MinTravelTime { get; set; }

        public bool? Air_DirectFlight { get; set; }

        public bool? Air_Considerinpolicylowestfare { get; set; }

        public decimal? Hotel_PerMarginfromlowestfare { get; set; }

        public bool? Hotel_Considerinpolicylowestfare { get; set; }

        public int? Air_MaxTravelTime { get; set; }

        public int? Approvallevelid { get; set; }

        public short? Priority { get; set; }

        public decimal? Hotel_PerMarginforRoom { get; set; }

        /// <summary>
        /// The four per-product allow switches are each bool?, so null is a third state besides
        /// true and false.
        /// </summary>
        public bool? Hotel_isAllow { get; set; }

        public bool? Flight_isAllow { get; set; }

        public bool? Insurance_isAllow { get; set; }

        /// <summary>
        /// The MnG_ casing differs from MNG_Amount, so any lookup by property name has to match
        /// each spelling exactly.
        /// </summary>
        public bool? MnG_isAllow { get; set; }
    }
}
