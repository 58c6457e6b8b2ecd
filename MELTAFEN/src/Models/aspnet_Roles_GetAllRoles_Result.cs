/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Roles_GetAllRoles_Result : aspnet_Roles_GetAllRolesResult
    {
    }
}
