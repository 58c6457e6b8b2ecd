using TalviNex.SabreWebservices;

namespace ObbeMex.Air.NesmaAirline
{
    /// <summary>
    /// Nesma Airlines (HITIT): reissues the tickets of the held PNR. The call goes through AirSupplierJson (setting NesmaAirline_URL).
    /// </summary>
    public class NesmaAirline_RetrievePNRHistory
    {
        public static bool NesmaAirline_Reissue(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("NesmaAirline", "Reissue", objPaxReq, null);
        }
    }
}
