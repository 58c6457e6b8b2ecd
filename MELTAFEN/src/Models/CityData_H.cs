#nullable disable

namespace MELTAFEN.Models
{
    public partial class CityData_H
    {
    }
}
