/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Membership_GetAllUsers_Result : aspnet_Membership_GetAllUsersResult
    {
    }
}
