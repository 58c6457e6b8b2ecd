/*
 * Pairs a provider name with a count, and the count is held as text rather than as a number.
 */
namespace MELTAFEN.Models;

public class spGetWSUsageResult
{
    public string ProviderName
    {
        get;
        set;
    }

    /// <summary>
    /// Held as a string, so a caller that needs to sum or compare counts must parse it first, and
    /// an empty or non-numeric value will fail that parse.
    /// </summary>
    public string ProviderCount
    {
        get;
        set;
    }
}
