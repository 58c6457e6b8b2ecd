/*
 * Sets an Amount for a FromDate to ToDate span on a room pricing row.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_RoomDayWisePrice
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int DayWisePriceId { get; set; }
        /// <summary>
        /// These are nullable links to Hotel_RoomPricing and Hotel_Master, and either one may be
        /// null on its own.
        /// </summary>
        public int? RoomPricingId { get; set; }
        public int? HotelId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public decimal? Amount { get; set; }
    }
}
