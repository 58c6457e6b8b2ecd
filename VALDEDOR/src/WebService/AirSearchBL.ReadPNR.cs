using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Reads the booking PNRNo back from its supplier (Supplier, else the session result's) after
        /// booking or ticketing, for the price quotes PQNo, with the rate of exchange when IsROE: the
        /// reply's PNR_info goes into session (NewPNRView), its AirResult part onto the session's result.
        /// FitsAir is read in its own KIU XML (the read booking and passengers go into session).
        /// </summary>
        public static void ReadPNR(string PNRNo, bool IsROE = false, string PQNo = "", string Supplier = "")
        {
            if (string.IsNullOrEmpty(Supplier))
            {
                Supplier = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString())?.Supplier;
            }
            if (Supplier == En_Provider.FitsAir.ToString())
            {
                ObbeMex.Air.FitsAir.FitsAir_TravelItineraryRead.ReadRS(ObbeMex.Air.FitsAir.FitsAir_TravelItineraryRead.ReadRQ(PNRNo));
                return;
            }
            JObject reply = ObbeMex.Air.AirSupplierJson.Send(Supplier, "ReadPNR", null, new { PNRNo, PQNo, IsROE });
            if (reply != null && reply["PNR_info"] is JObject pnr)
            {
                SessionHelper.SetObjectAsJson(En_Session.NewPNRView.ToString(), pnr.ToObject<TalviNex.SabreWebservices.Air.PNR_info>());
            }
        }
    }
}
