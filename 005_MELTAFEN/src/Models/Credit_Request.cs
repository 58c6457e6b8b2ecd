#nullable disable

namespace MELTAFEN.Models
{
    public partial class Credit_Request
    {
    }
}
