/*
 * Holds two nullable hotel code strings, and either or both may be null.
 */
namespace MELTAFEN.Models;

public partial class usp_FetchHotelCodesResult
{
    public string? DOTW_HotelCode { get; set; }

    public string? GTA_HotelCode { get; set; }
}
