#nullable disable

namespace MELTAFEN.Models
{
    public partial class EmployeeMaster_H
    {
    }
}
