/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_UsersInRoles_GetRolesForUser_Result : aspnet_UsersInRoles_GetRolesForUserResult
    {
    }
}
