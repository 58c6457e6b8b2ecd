#nullable disable

namespace MELTAFEN.Models
{
    public partial class Ins_Product_BenifitDetails
    {
    }
}
