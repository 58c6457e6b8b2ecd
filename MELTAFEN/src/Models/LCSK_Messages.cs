#nullable disable

namespace MELTAFEN.Models
{
    public partial class LCSK_Messages
    {
    }
}
