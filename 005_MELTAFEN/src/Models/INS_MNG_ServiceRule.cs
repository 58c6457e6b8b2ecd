#nullable disable

namespace MELTAFEN.Models
{
    public partial class INS_MNG_ServiceRule
    {
    }
}
