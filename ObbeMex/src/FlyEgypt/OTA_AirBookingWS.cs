using TalviNex.SabreWebservices;

namespace ObbeMex.Air.FlyEgypt
{
    /// <summary>
    /// FlyEgypt: tickets the held booking (OTA_AirBookModifyRQ). The call goes through AirSupplierJson (setting FlyEgypt_URL).
    /// </summary>
    public class OTA_AirBookingWS
    {
        public static bool OTA_AirBookModifyRQ(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("FlyEgypt", "AirBookModify", objPaxReq, null);
        }
    }
}
