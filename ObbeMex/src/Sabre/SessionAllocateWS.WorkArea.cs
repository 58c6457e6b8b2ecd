using System.Xml.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    public static partial class SessionAllocateWS
    {
        /// <summary>
        /// The Sabre session whose work area holds the itinerary being built from availability
        /// (segments sold, then priced): the one the web session keeps, or, with IsNew or when it
        /// keeps none, a new session with an empty work area.
        /// </summary>
        public static SabreSession WorkAreaSession(bool IsNew)
        {
            SabreSession session = SessionHelper.GetObjectFromJson<SabreSession>(En_Session.SabreSession.ToString());
            if (IsNew || session == null || string.IsNullOrEmpty(session.SecurityToken))
            {
                session = GetSession(En_Provider.Sabre.ToString(), En_STP_Module.Flight.ToString(), IsNewSession: true);
            }
            return session;
        }

        /// <summary>One request in the work area of WorkAreaSession(false).</summary>
        public static XDocument SendInWorkArea(string Action, XElement Body)
        {
            return Send(Action, Body, WorkAreaSession(false).SecurityToken);
        }
    }
}
