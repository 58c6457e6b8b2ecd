/*
 * Holds one quoted option's prices, rules, agent fee and selection flag; each value is nullable,
 * so one that was never given stays null rather than zero.
 */
using System;

namespace TalviNex.Quotation
{
    /// <summary>
    /// Custom class QuotationDetailsModel: the prices of one quoted option.
    /// </summary>
    [Serializable]
    public partial class QuotationDetailsModel
    {
        public decimal? Price { get; set; }
        public string Rules { get; set; }
        public decimal? Hotel_Price { get; set; }
        public decimal? Ins_Price { get; set; }
        public decimal? MG_Price { get; set; }
        public decimal? Other_Price { get; set; }
        public decimal? AgentFee { get; set; }
        /// <summary>
        /// Null here means unset, which differs from false.
        /// </summary>
        public bool? IsSelected { get; set; }
    }
}
