#nullable disable

namespace MELTAFEN.Models
{
    public partial class Cms_TourCity
    {
    }
}
