/*
 * Maps a class Code for one Airline to an optional Name.
 */
namespace MELTAFEN.Models;

public partial class BookingClass
{
    public int BookingClassId { get; set; }

    public string Code { get; set; } = null!;

    public string Airline { get; set; } = null!;

    public string? Name { get; set; }
}
