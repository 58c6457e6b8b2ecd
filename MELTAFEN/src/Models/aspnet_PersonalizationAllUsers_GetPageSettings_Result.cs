/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_PersonalizationAllUsers_GetPageSettings_Result : aspnet_PersonalizationAllUsers_GetPageSettingsResult
    {
    }
}
