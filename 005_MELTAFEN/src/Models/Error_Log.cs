#nullable disable

namespace MELTAFEN.Models
{
    public partial class Error_Log
    {
    }
}
