using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// A stateful Amadeus session (the session header of its replies), kept in the web session
    /// under AmadeusSession while a booking is built in it.
    /// </summary>
    public class Session
    {
        public string SessionId { get; set; }
        public string SequenceNumber { get; set; }
        public string SecurityToken { get; set; }
    }
}
