/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_Profile_GetProfiles_Result : aspnet_Profile_GetProfilesResult
    {
    }
}
