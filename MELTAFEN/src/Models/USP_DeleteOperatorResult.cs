namespace MELTAFEN.Models;

public partial class USP_DeleteOperatorResult
{
}
