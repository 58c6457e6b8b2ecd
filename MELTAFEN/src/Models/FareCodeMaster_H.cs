#nullable disable

namespace MELTAFEN.Models
{
    public partial class FareCodeMaster_H
    {
    }
}
