/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_PersonalizationPerUser_GetPageSettings_Result : aspnet_PersonalizationPerUser_GetPageSettingsResult
    {
    }
}
