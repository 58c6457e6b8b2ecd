#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierTypeMaster_H
    {
    }
}
