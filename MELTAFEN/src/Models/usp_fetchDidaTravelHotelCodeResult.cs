/*
 * Carries one required HotelCode string, which stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchDidaTravelHotelCodeResult
{
    public string HotelCode { get; set; } = null!;
}
