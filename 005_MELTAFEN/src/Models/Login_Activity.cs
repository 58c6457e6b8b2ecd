#nullable disable

namespace MELTAFEN.Models
{
    public partial class Login_Activity
    {
    }
}
