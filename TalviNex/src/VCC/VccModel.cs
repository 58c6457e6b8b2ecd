/*
 * VccRoot puts a code, a success flag and a message around one VCCDetails payload. VCCDetails
 * repeats the string card fields of CreditCardResponse_mdl. It adds a purchase request id, three
 * nullable organisation ids and a nullable used date.
 */
using System;

namespace TalviNex.VCC
{
    public class VCCDetails
    {
        public string responseId { get; set; }
        public string purchaseRequestId { get; set; }
        public string cardNo { get; set; }
        public string cardAmount { get; set; }
        public string cardStartDate { get; set; }
        public string cardEndDate { get; set; }
        public string cardSecurityKey { get; set; }
        public string cardExpiryDate { get; set; }
        public string cardVendor { get; set; }
        public string cardProvider { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; lets each id stay null when it is not set, rather than defaulting to
        /// 0.
        /// </summary>
        public Nullable<int> CorporateId { get; set; }
        public Nullable<int> SubAgencyId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<DateTime> UsedVCCDate { get; set; }
    }
    public class VccRoot
    {
        public string code { get; set; }
        public bool success { get; set; }
        public string message { get; set; }
        public VCCDetails data { get; set; }
    }
}
