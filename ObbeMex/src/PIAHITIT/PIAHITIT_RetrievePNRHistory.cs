using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PIAHITIT
{
    /// <summary>
    /// PIA (HITIT): reissues the tickets of the held PNR. The call goes through AirSupplierJson (setting PIAHITIT_URL).
    /// </summary>
    public class PIAHITIT_RetrievePNRHistory
    {
        public static bool PIAHITIT_Reissue(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("PIAHITIT", "Reissue", objPaxReq, null);
        }
    }
}
