/*
 * Carries one required HotelCode string, which stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchHotelRackHotelDetailsResult
{
    public string HotelCode { get; set; } = null!;
}
