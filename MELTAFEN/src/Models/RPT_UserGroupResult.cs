#nullable disable

namespace MELTAFEN.Models
{
    public partial class RPT_UserGroupResult
    {
    }
}
