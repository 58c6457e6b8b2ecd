#nullable disable

namespace MELTAFEN.Models
{
    public partial class ServiceMaster_H
    {
    }
}
