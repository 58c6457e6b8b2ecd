/*
 * Carries one required Hotel_Code string, which stays null until assigned.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchHotelBedsHotelCodeResult
{
    public string Hotel_Code { get; set; } = null!;
}
