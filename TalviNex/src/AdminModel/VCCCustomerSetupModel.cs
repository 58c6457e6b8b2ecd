/*
 * Plain holder for a VCC customer setup: who it applies to, the payment route, supplier, active
 * flag, audit fields, customer id and card details.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VCCCustomerSetupModel
    {
        /// <summary>
        /// VCCCustomerId and SupplierId are non-nullable and read as 0 when unset, while
        /// CustomerGroupID and CustomerId may be null.
        /// </summary>
        public int VCCCustomerId { get; set; }
        public string AppliedTo { get; set; }
        public string AppliedToList { get; set; }
        public int? CustomerGroupID { get; set; }
        public string PaymentVia { get; set; }
        public int SupplierId { get; set; }
        public bool? IsActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
        public int? CustomerId { get; set; }
        /// <summary>
        /// All card fields, including the expiry date, are strings, so no format is applied here.
        /// </summary>
        public string CardExpiryDate { get; set; }
        public string CardVendor { get; set; }
        public string CardProvider { get; set; }
        public string CardNo { get; set; }
        public string CardSecurityCode { get; set; }
    }
}
