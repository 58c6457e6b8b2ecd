namespace MELTAFEN.Models
{
    /// <summary>
    /// Adds no members of its own; every column comes from IxdalinTakefullFetchPolicyResult.
    /// </summary>
    public class IxdalinTakefullFetchPolicy_Result : IxdalinTakefullFetchPolicyResult
    {
    }
}
