/*
 * Records one login event: user name, time, IP address, session id, device, an int activity id and
 * a Guid user id; LoginOn is a non-nullable DateTime.
 */
using System;

namespace MELTAFEN.Models
{
    public class vw_TempLoginActivity
    {
        public string UserName { get; set; }

        public DateTime LoginOn { get; set; }

        public string IPAddress { get; set; }

        public string SessionId { get; set; }

        public string Device { get; set; }

        public int LoginActivityId { get; set; }

        public Guid UserId { get; set; }
    }
}
