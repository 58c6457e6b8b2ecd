/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Membership_FindUsersByEmail_Result : aspnet_Membership_FindUsersByEmailResult
    {
    }
}
