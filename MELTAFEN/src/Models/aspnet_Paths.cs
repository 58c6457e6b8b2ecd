#nullable disable

namespace MELTAFEN.Models
{
    public partial class aspnet_Paths
    {
    }
}
