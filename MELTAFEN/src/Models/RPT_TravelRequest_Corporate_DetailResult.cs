#nullable disable

namespace MELTAFEN.Models
{
    public partial class RPT_TravelRequest_Corporate_DetailResult
    {
    }
}
