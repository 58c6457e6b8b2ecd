#nullable disable

namespace MELTAFEN.Models
{
    public partial class WS_Details
    {
    }
}
