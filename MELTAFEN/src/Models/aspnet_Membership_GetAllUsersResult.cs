namespace MELTAFEN.Models;

public partial class aspnet_Membership_GetAllUsersResult
{
}
