/*
 * Holds a single nullable PropertyId string, which may legitimately be null.
 */
namespace MELTAFEN.Models;

public partial class usp_fetchExpediaHotelCodeResult
{
    public string? PropertyId { get; set; }
}
