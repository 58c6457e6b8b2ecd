/*
 * Prices a product by service provider, area and day range, with a non-nullable IsAnnual flag.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Ins_Product_PriceDetails
    {
        public decimal? Amount { get; set; }
        public string Area { get; set; }
        /// <summary>
        /// FromDays is short? but ToDays is int?, so comparisons widen FromDays to int.
        /// </summary>
        public short? FromDays { get; set; }
        public bool IsAnnual { get; set; }
        public string ProductName { get; set; }
        public int ProductPriceId { get; set; }
        public string Service_Provider { get; set; }
        public int? ToDays { get; set; }
    }
}
