#nullable disable

namespace MELTAFEN.Models
{
    public partial class SupplierCategoryMaster_H
    {
    }
}
