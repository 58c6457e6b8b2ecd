namespace MELTAFEN.Models;

public partial class aspnet_PersonalizationAdministration_FindStateResult
{
}
