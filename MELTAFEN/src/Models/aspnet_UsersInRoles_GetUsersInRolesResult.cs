/*
 * Carries one nullable UserName string and no other data or logic.
 */
namespace MELTAFEN.Models;

public partial class aspnet_UsersInRoles_GetUsersInRolesResult
{
    public string? UserName { get; set; }
}
