#nullable disable

namespace MELTAFEN.Models
{
    public partial class VendorSettlementDetail_H
    {
    }
}
