/*
 * Holds a single optional RoleName string, which stays null unless assigned.
 */
namespace MELTAFEN.Models;

public partial class aspnet_UsersInRoles_GetRolesForUserResult
{
    public string? RoleName { get; set; }
}
