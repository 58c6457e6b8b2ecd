using System.ComponentModel.DataAnnotations;
using System;
using System.Linq.Expressions;
using System.Text.Json;


namespace MELTAFEN.Models
{
    /// <summary>
    /// Same columns as the Ixdalin price row, but as plain auto-properties with no setter logic and
    /// no DataMember attributes.
    /// </summary>
    public class SpGetAIG_PriceDetails_Result : SpGetAIG_PriceDetailsResult
    {
        public short ProductPriceId { get; set; }

        /// <summary>
        /// Either day bound may be null, independently of the other.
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
