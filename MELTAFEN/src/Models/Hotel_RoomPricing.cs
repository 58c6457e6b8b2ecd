/*
 * Holds one room pricing row: display name, strikethrough amount, booking flags, and audit fields
 * with the creating and modifying IP addresses.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_RoomPricing
    {
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int RoomPricingId { get; set; }
        /// <summary>
        /// All four flags are bool?, so conditions must compare with true or false, and a null flag
        /// matches neither.
        /// </summary>
        public bool? IsActive { get; set; }
        public bool? IsAllowBookWithLessPax { get; set; }
        public bool? IsMealIncluded { get; set; }
        public bool? IsRefundable { get; set; }
        public string RoomDisplayName { get; set; }
        public decimal? Strikethrough_Amount { get; set; }
    }
}
