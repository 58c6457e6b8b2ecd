/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_UsersInRoles_FindUsersInRole_Result : aspnet_UsersInRoles_FindUsersInRoleResult
    {
    }
}
