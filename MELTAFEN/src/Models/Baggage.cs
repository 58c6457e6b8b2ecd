/*
 * Maps a supplier's baggage Code to a readable Description.
 */
namespace MELTAFEN.Models;

public partial class Baggage
{
    public int Id { get; set; }

    public string? Supplier { get; set; }

    public string? Code { get; set; }

    public string? Description { get; set; }
}
