/*
 * Carries a single optional RoleName string, which is null until set.
 */
namespace MELTAFEN.Models;

public partial class aspnet_Roles_GetAllRolesResult
{
    public string? RoleName { get; set; }
}
