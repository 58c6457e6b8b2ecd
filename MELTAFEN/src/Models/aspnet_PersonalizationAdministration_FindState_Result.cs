/*
 * Declares an empty subclass; every member comes from its base result type.
 */
namespace MELTAFEN.Models
{
    public class aspnet_PersonalizationAdministration_FindState_Result : aspnet_PersonalizationAdministration_FindStateResult
    {
    }
}
