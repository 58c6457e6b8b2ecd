/*
 * Holds a single string value, Origin, with no logic.
 */
namespace MELTAFEN.Models;

public class Sp_GetA2AOriginsResult
{
    public string Origin { get; set; }
}
