#nullable disable

namespace MELTAFEN.Models
{
    public partial class FetchHotelRoomContractGridResult
    {
    }
}
