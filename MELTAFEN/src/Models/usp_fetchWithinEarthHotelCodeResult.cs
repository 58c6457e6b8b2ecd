/*
 * Holds one hotel code string per row.
 */
namespace MELTAFEN.Models;

public class usp_fetchWithinEarthHotelCodeResult
{
    public string HotelCode { get; set; }
}
