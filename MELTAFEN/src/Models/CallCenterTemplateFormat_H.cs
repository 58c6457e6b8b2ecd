#nullable disable

namespace MELTAFEN.Models
{
    public partial class CallCenterTemplateFormat_H
    {
    }
}
