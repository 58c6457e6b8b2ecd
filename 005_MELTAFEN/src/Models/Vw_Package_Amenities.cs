#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_Package_Amenities
    {
    }
}
