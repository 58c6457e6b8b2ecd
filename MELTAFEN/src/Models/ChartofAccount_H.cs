#nullable disable

namespace MELTAFEN.Models
{
    public partial class ChartofAccount_H
    {
    }
}
