/*
 * Plain data holder with no logic. RoomPricingId, IsRefundable and IsMealIncluded are
 * non-nullable, while HotelRoomId, Amount and IsAllowOnHoldBooking may be null.
 */
namespace MELTAFEN.Models;

public class Sp_FetchManualBookingRoomDetailsResult
{
    public int? HotelRoomId { get; set; }

    public int RoomPricingId { get; set; }

    public string RoomDisplayName { get; set; }

    public bool IsRefundable { get; set; }

    public string RefundPolicy { get; set; }

    public bool IsMealIncluded { get; set; }

    public string MealPlan { get; set; }

    public decimal? Amount { get; set; }

    public bool? IsAllowOnHoldBooking { get; set; }
}
