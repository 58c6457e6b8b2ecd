#nullable disable

namespace MELTAFEN.Models
{
    public partial class A2ASearchDetails
    {
    }
}
