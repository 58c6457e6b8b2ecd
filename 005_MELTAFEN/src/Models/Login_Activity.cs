#nullable disable

namespace MELTAFEN.Models
{
    public partial class Login_Activity
    {
        public string Device { get; set; }
        public string IPAddress { get; set; }
        public DateTime LoginOn { get; set; }
        public string SessionId { get; set; }
        public Guid? UserId { get; set; }
    }
}
