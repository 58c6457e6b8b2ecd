/*
 * Holds a required HotelCode with an optional Category string that may be null.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchRateHawkHotelDetailsResult
{
    public string HotelCode { get; set; } = null!;

    public string? Category { get; set; }
}
