/*
 * Records one login: time, IP address, session id, device, sub-agency, user name and user type.
 * LoginActivityId is the only non-nullable value.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class vw_LoginActivity
    {
        public DateTime? LoginOn { get; set; }
        public int LoginActivityId { get; set; }
        public string IPAddress { get; set; }
        public string SessionId { get; set; }
        public string Device { get; set; }
        public int? SubAgencyId { get; set; }
        public string UserName { get; set; }
        public string UserTypeName { get; set; }
    }
}
