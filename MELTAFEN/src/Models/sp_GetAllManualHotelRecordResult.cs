/*
 * Carries one manual hotel booking row with room, guest, date and price fields, and has no logic.
 */
namespace MELTAFEN.Models
{
    public class sp_GetAllManualHotelRecordResult
    {
        public int BookingId { get; set; }
        public int? SubAgencyId { get; set; }
        public int HotelId { get; set; }
        public string HotelName { get; set; }
        /// <summary>
        /// HotelRoomId is a long here but an int? in the room record result, so a value above
        /// 2,147,483,647 fits here but not there.
        /// </summary>
        public long HotelRoomId { get; set; }
        public int RoomPricingId { get; set; }
        public string RoomDisplayName { get; set; }
        public decimal? Amount { get; set; }
        public string FullName { get; set; }
        public string Hotel_BookingCode { get; set; }
        public System.DateTime? FromDate { get; set; }
        public System.DateTime? ToDate { get; set; }
        public string Phone { get; set; }
        public long? MasterPNRNo { get; set; }
        public System.DateTime BookDate { get; set; }
        public string MealPlan { get; set; }
        /// <summary>
        /// Amount, BaseFare and inputVAT are stored separately, and Amount is not summed from the
        /// other two here.
        /// </summary>
        public decimal? BaseFare { get; set; }
        public decimal? inputVAT { get; set; }
        public string PackageOnRequest { get; set; }
    }
}
