#nullable disable

namespace MELTAFEN.Models
{
    public partial class TripType_ServiceRule
    {
    }
}
