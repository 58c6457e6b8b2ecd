/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Membership_GetUserByEmail_Result : aspnet_Membership_GetUserByEmailResult
    {
    }
}
