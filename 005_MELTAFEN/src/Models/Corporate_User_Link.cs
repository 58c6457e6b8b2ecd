#nullable disable

namespace MELTAFEN.Models
{
    public partial class Corporate_User_Link
    {
    }
}
