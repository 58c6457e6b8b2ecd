/*
 * Holds one service fee rule: sale and travel date windows, a booking day range, a pax range, flat
 * and percentage values overall and per ADT, CHD and INF, an execution sequence and audit fields.
 * Only ServiceRuleId, IsActive and CreatedOn are non-nullable; every other value-type field may be
 * null. The id is a short, so it cannot exceed 32767.
 */
using System;

namespace MELTAFEN.Models
{
    public class Package_ServiceRule
    {
        public short ServiceRuleId { get; set; }
        public string ServiceType { get; set; }
        public string AppliedTo { get; set; }
        public DateTime? SaleDateFrom { get; set; }
        public DateTime? SaleDateTo { get; set; }
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        /// <summary>
        /// BookFromDays and BookToDays are a nullable pair; no ordering between them is checked
        /// here.
        /// </summary>
        public int? BookFromDays { get; set; }
        public int? BookToDays { get; set; }
        public string SlabApplyOn { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Amount and Percentage can both be set, and nothing here makes them exclusive.
        /// </summary>
        public decimal? Percentage { get; set; }
        public string ApplyOn { get; set; }
        public string ServiceFeeType { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// ExecutionSequence is nullable, so a rule without one has no position given by this
        /// field.
        /// </summary>
        public int? ExecutionSequence { get; set; }
        public bool IsActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
        public string ApplicableType { get; set; }
        public bool? IsRetain { get; set; }
        /// <summary>
        /// AppliedTo_List is a plain string beside AppliedTo; no list format is parsed here.
        /// </summary>
        public string AppliedTo_List { get; set; }
        public decimal? ADTPercentage { get; set; }
        public decimal? ADTAmount { get; set; }
        public decimal? CHDPercentage { get; set; }
        public decimal? CHDAmount { get; set; }
        public decimal? INFPercentage { get; set; }
        public decimal? INFAmount { get; set; }
        public int? FromPax { get; set; }
        public int? ToPax { get; set; }
        public string PSName { get; set; }
    }
}
