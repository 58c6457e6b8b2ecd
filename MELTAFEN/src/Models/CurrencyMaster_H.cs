#nullable disable

namespace MELTAFEN.Models
{
    public partial class CurrencyMaster_H
    {
    }
}
