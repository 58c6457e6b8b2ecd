/*
 * Holds one currency pair, FromCurrency to ToCurrency, with a nullable decimal Rate, a B2CDisplay
 * flag and audit fields for creation, modification and who performed the change.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CurrencyMaster
    {
        public bool? B2CDisplay { get; set; }
        public string Buffer { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// DecimalDigit, Buffer and StopAutoSync are strings, so any numeric or yes/no use of them
        /// needs parsing.
        /// </summary>
        public string DecimalDigit { get; set; }
        public string FromCurrency { get; set; }
        public int Id { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? Performedby { get; set; }
        public decimal? Rate { get; set; }
        public string StopAutoSync { get; set; }
        public string ToCurrency { get; set; }
        /// <summary>
        /// performeddate starts in lower case, unlike Performedby and the other members; refer to
        /// it with that exact casing.
        /// </summary>
        public DateTime? performeddate { get; set; }
    }
}
