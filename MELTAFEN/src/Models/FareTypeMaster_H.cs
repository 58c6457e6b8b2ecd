#nullable disable

namespace MELTAFEN.Models
{
    public partial class FareTypeMaster_H
    {
    }
}
