#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetCustomerStatement_ExportResult
    {
    }
}
