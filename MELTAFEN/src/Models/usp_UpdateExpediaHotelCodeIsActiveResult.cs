#nullable disable

namespace MELTAFEN.Models
{
    public partial class usp_UpdateExpediaHotelCodeIsActiveResult
    {
    }
}
