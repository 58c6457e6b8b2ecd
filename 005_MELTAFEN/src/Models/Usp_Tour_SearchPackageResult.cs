#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Tour_SearchPackageResult
    {
    }
}
