/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Setup_RemoveAllRoleMembers_Result : aspnet_Setup_RemoveAllRoleMembersResult
    {
    }
}
