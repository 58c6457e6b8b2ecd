namespace MELTAFEN.Models;

public partial class aspnet_Setup_RestorePermissionsResult
{
}
