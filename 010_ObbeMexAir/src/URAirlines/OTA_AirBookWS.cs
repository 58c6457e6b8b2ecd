using TalviNex.SabreWebservices;

namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines: tickets the held booking (OTA_AirBookModifyRQ). The call goes through AirSupplierJson (setting URAirlines_URL).
    /// </summary>
    public class OTA_AirBookWS
    {
        public static bool OTA_AirBookModifyRQ(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("URAirlines", "AirBookModify", objPaxReq, null);
        }
    }
}
