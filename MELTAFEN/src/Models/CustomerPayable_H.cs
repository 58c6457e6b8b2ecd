#nullable disable

namespace MELTAFEN.Models
{
    public partial class CustomerPayable_H
    {
    }
}
