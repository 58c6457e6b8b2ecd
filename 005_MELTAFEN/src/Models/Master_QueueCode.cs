#nullable disable

namespace MELTAFEN.Models
{
    public partial class Master_QueueCode
    {
    }
}
