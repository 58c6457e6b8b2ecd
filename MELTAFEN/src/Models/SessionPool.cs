/*
 * Pairs a session id string with its integer SessionPoolId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SessionPool
    {
        public string SessionId { get; set; }
        public int SessionPoolId { get; set; }
    }
}
