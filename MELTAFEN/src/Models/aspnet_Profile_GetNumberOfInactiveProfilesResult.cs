namespace MELTAFEN.Models;

public partial class aspnet_Profile_GetNumberOfInactiveProfilesResult
{
}
