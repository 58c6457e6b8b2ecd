/*
 * Holds a required HotelName with an optional HotelCode that may be null.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelNameResult
{
    public string HotelName { get; set; } = null!;

    public string? HotelCode { get; set; }
}
