#nullable disable

namespace MELTAFEN.Models
{
    public partial class CreditDetail_H
    {
    }
}
