#nullable disable

namespace MELTAFEN.Models
{
    public partial class AspNetUsers
    {
        public int? Id { get; set; }
        public string UserName { get; set; }
    }
}
