using Microsoft.EntityFrameworkCore;

namespace MELTAFEN.Models
{
    [Keyless]
    public partial class vw_OrderApproveHistory
    {
    }
}
