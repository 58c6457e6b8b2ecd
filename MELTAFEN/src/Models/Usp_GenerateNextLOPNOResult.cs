/*
 * Holds a single nullable 64-bit number, null when no value comes back.
 */
namespace MELTAFEN.Models;

public class Usp_GenerateNextLOPNOResult
{
    public long? NEXTLOPNO { get; set; }
}
