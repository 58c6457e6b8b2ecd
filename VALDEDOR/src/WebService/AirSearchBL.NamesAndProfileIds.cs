using System.Linq;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Puts on each ticket of the PNR that has no passenger name the name of the PNR passenger
        /// it was issued to (same NameNumber), as "LastName/FirstName".
        /// </summary>
        public static void SetNameToSegment(PNR_info PNRInfo)
        {
            if (PNRInfo?.Ticket_List == null || PNRInfo.Passenger_List == null)
                return;
            foreach (Ticket ticket in PNRInfo.Ticket_List.Where(t => string.IsNullOrEmpty(t.PaxName)))
            {
                Passenger pax = PNRInfo.Passenger_List.FirstOrDefault(p => p.NameNumber == ticket.NameNumber);
                if (pax != null)
                    ticket.PaxName = pax.LastName + "/" + pax.FirstName;
            }
        }

        /// <summary>
        /// Gives the lead passenger of the session's passenger request (PaxDetailRequests) the
        /// session's traveller profile (TravelerProfileID) when it has none, and saves it back.
        /// </summary>
        public static void SetProfileIdToPasssanger()
        {
            PassengerDetailsRequest request = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PaxDetailRequests.ToString());
            if (request?.PassengerDetails == null || request.PassengerDetails.Count == 0 || request.PassengerDetails[0].ProfileId > 0)
                return;
            if (int.TryParse(HttpContextHelper.Current?.Session?.GetString(En_Session.TravelerProfileID.ToString()), out int profileId) && profileId > 0)
            {
                request.PassengerDetails[0].ProfileId = profileId;
                SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), request);
            }
        }
    }
}
