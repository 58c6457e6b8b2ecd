/*
 * Carries a single optional UserName string, which is null until set.
 */
namespace MELTAFEN.Models;

public partial class aspnet_Membership_GetUserByEmailResult
{
    public string? UserName { get; set; }
}
