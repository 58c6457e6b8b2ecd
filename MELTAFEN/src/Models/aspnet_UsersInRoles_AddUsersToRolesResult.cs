/*
 * Carries one Name string; with no initializer it starts as null.
 */
namespace MELTAFEN.Models;

public partial class aspnet_UsersInRoles_AddUsersToRolesResult
{
    public string Name { get; set; }
}
