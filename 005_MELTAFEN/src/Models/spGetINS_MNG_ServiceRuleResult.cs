#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetINS_MNG_ServiceRuleResult
    {
    }
}
