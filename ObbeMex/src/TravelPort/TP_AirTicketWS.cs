using System.Linq;
using Newtonsoft.Json.Linq;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>
    /// Travelport ticketing through AirSupplierJson (setting TravelPort_URL): the PNR's tickets for
    /// the chosen price quotes, and the EMDs of its ancillaries (S-type on a service segment,
    /// A-type on the e-mail reference).
    /// </summary>
    public class TP_AirTicketWS
    {
        public static bool RetrivePNRticketing(TalviNex.SabreWebservices.Air.PNR_info objPNR_info, TalviNex.SabreWebservices.Air.Ticketing ticketing_info)
        {
            return AirSupplierJson.Call("TravelPort", "AirTicketing", null, new { PNR = objPNR_info, Ticketing = ticketing_info });
        }

        public static bool EMDSTypeticketing(string TicketNo, string SvcSegmentRef)
        {
            return AirSupplierJson.Call("TravelPort", "EMDIssuance", null, new { TicketNo, SvcSegmentRef });
        }

        /// <summary>The EMD issuance reply; its Items hold an EMDInfo per EMD issued; null when refused.</summary>
        public static TPService.Air.EMDIssuanceRsp EMDATypeticketing(string TicketNo, string PassengerKey, string EmailRefKey, string SupplierCode, string RFIC)
        {
            JObject reply = AirSupplierJson.Send("TravelPort", "EMDIssuance", null, new { TicketNo, PassengerKey, EmailRefKey, SupplierCode, RFIC });
            if (reply == null)
            {
                return null;
            }
            JArray emds = reply["EMDInfo"] as JArray ?? new JArray();
            return new TPService.Air.EMDIssuanceRsp { Items = emds.Select(e => (object)e.ToObject<TPService.Air.EMDInfo>()).ToArray() };
        }
    }
}
