/*
 * Plain data holder for one air deal code rule. It holds the code and its type, flags, the
 * airlines and parties it applies to, sale and travel date windows, route, PCC, supplier and
 * priority. It has no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class AirDealCode
    {
        /// <summary>
        /// DealcodeId is an int, while DealCodeId further down is a string. They are separate
        /// properties whose names differ only in letter case.
        /// </summary>
        public int DealcodeId { get; set; }
        public string DealCode { get; set; }
        public string DealCodeType { get; set; }
        public bool IsActive { get; set; }
        public bool IsOnlyPCCChange { get; set; }
        public bool IsDefault { get; set; }
        public string ServiceRuleName { get; set; }
        /// <summary>
        /// List-like values such as AirlineCodeList are single strings; any separator is set by
        /// whatever fills them.
        /// </summary>
        public string AirlineCodeList { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string TripTypeRuleId_List { get; set; }
        public bool IsSECDeal { get; set; }
        /// <summary>
        /// Sale and travel dates are strings, so no parsing or range check happens here.
        /// </summary>
        public string SaleDateFrom { get; set; }
        public string SaleDateTo { get; set; }
        public string TravelDateFrom { get; set; }
        public string TravelDateTo { get; set; }
        public bool ExcludeInSearch { get; set; }
        public string Source { get; set; }
        public string Destination { get; set; }
        public string Segmenttype { get; set; }
        public string PCC { get; set; }
        public string PCCCurrency { get; set; }
        public string BranchCode { get; set; }
        public int MultiSupplierId { get; set; }
        public string Remark { get; set; }
        public int Priority { get; set; }
        public string Supplier { get; set; }
        public string CouponCode { get; set; }
        public string DealCodeId { get; set; }
    }
}
