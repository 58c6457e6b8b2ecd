/*
 * Plain data holder with no logic. All seat counts are nullable ints, and PNRNo is text.
 */
namespace MELTAFEN.Models;

public class sp_CheckA2AFlightAvailabilityAndLockResult
{
    public int? SearchId { get; set; }

    public int? BookedSeat { get; set; }

    public int? SeatLeft { get; set; }

    public int? MaxSeat { get; set; }

    public int? LockedSeat { get; set; }

    public string PNRNo { get; set; }
}
