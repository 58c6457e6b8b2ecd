#nullable disable

namespace MELTAFEN.Models
{
    public partial class SpGetIxdalinTakaful_PriceDetailsResult
    {
    }
}
