/*
 * Describes one priced meet-and-greet product returned by a search: base and net price, original
 * price, fee and discount parts, VAT fields, policy flags and coupon state. No values are derived
 * from one another here, so whoever fills the object must keep the totals consistent.
 */
using System;
using System.Collections.Generic;
using TalviNex.SabreWebservices;

namespace TalviNex.MeetGreet
{
    public class MeetGreet_Search_Result
    {
        public decimal TotalBasePrice { get; set; }
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public decimal NetPrice { get; set; }
        public decimal OriginalTotalBasePrise { get; set; }
        public string Remark { get; set; }
        public string CouponCode { get; set; }
        public decimal CouponAmount { get; set; }
        /// <summary>
        /// isCouponCodeapplied is a separate flag and is not derived from CouponCode or
        /// CouponAmount.
        /// </summary>
        public bool isCouponCodeapplied { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal OriginalServiceFee { get; set; }
        public decimal InputVAT { get; set; }
        public decimal VATRate { get; set; }
        /// <summary>
        /// VATCode is an int code, stored apart from VATRate and VATAmount.
        /// </summary>
        public int VATCode { get; set; }
        public decimal VATAmount { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ManualDiscount { get; set; }
        public decimal SubAgentFee { get; set; }
        public string ProductCategory { get; set; }
    }
}
