#nullable disable

namespace MELTAFEN.Models
{
    public partial class RPT_AccountsReport_Association_FlightResult
    {
    }
}
