namespace MELTAFEN.Models;

public partial class aspnet_AnyDataInTablesResult
{

}
