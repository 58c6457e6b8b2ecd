#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Chains
    {
    }
}
