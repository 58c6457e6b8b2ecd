#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_FareRules
    {
    }
}
