using System.Collections.Generic;
using TalviNex.Users;

namespace TalviNex
{
    /// <summary>
    /// Process-wide values shared by every request and user. The lists are plain List&lt;T&gt; with
    /// no locking, so concurrent writes need outside synchronization.
    /// </summary>
    public static class StaticData
    {
        public static MELTAFEN.Models.WS_Details SABRE_LOGINDETAILS;
        /// <summary>
        /// Starts empty rather than null, so callers can enumerate it before anything has been
        /// added.
        /// </summary>
        public static List<ActiveSession> ST_ActiveSessions = new List<ActiveSession>();
        /// <summary>
        /// Use to Hold Airline Code
        ///  TO Decide UCCF Passanger Under Which Level
        /// </summary>
        public static List<string> UCCF_Airlines = new List<string>();
        public static List<Model.Profile> ST_ProfileList = new List<Model.Profile>();
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public static string ST_SecurityToken_Profile = "";
        public static List<string> ST_CallReasons = new List<string>();
    }
}
