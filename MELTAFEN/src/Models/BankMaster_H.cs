#nullable disable

namespace MELTAFEN.Models
{
    public partial class BankMaster_H
    {
    }
}
