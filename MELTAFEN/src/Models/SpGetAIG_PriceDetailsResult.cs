/*
 * Carries one product price entry: a day range, an amount with its currency, and text fields
 * describing the product, with no behaviour of its own.
 */
using System;

namespace MELTAFEN.Models
{
    public class SpGetAIG_PriceDetailsResult
    {
        public Nullable<short> ProductPriceId { get; set; }
        /// <summary>
        /// Being short, FromDays and ToDays cap at 32767, and nothing here checks that FromDays is
        /// not above ToDays.
        /// </summary>
        public Nullable<short> FromDays { get; set; }
        public Nullable<short> ToDays { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public bool IsAnnual { get; set; }
        public string Currency { get; set; }
        public string ProductName { get; set; }
        public string Area { get; set; }
        public string Service_Provider { get; set; }
        public string PassengerType { get; set; }
        public string ProductGroup { get; set; }
        public Nullable<bool> IsOptionProduct { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string PlanCode { get; set; }
    }
}
