#nullable disable

namespace MELTAFEN.Models
{
    public partial class IPAddressRule_User_Link
    {
    }
}
