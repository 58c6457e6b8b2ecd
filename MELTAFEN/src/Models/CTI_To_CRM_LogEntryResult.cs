#nullable disable

namespace MELTAFEN.Models
{
    public partial class CTI_To_CRM_LogEntryResult
    {
    }
}
