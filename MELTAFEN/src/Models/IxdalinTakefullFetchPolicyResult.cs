/*
 * Declares a class with no members, so an instance carries no data.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class IxdalinTakefullFetchPolicyResult
    {
    }
}
