#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Travellers_ListResult
    {
    }
}
