#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_IpAddress
    {
    }
}
