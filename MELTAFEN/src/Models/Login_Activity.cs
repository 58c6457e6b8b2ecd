/*
 * Logs one login with its device, IP address, session and time.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Login_Activity
    {
        public string Device { get; set; }
        public string IPAddress { get; set; }
        /// <summary>The table's identity key (vw_LoginActivity shows it).</summary>
        public int LoginActivityId { get; set; }
        public DateTime LoginOn { get; set; }
        public string SessionId { get; set; }
        /// <summary>
        /// This is a Guid?, unlike the int? UserId in HelpDeskDetail, so the two ids cannot be
        /// compared directly.
        /// </summary>
        public Guid? UserId { get; set; }
    }
}
