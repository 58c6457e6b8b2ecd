#nullable disable

namespace MELTAFEN.Models
{
    public partial class AddDueDateForSupplier_H
    {
    }
}
