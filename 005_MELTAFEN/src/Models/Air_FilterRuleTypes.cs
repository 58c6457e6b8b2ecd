#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_FilterRuleTypes
    {
    }
}
