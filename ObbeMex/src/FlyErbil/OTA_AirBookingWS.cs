using TalviNex.SabreWebservices;

namespace ObbeMex.Air.FlyErbil
{
    /// <summary>
    /// FlyErbil: tickets the held booking (OTA_AirBookModifyRQ). The call goes through AirSupplierJson (setting FlyErbil_URL).
    /// </summary>
    public class OTA_AirBookingWS
    {
        public static bool OTA_AirBookModifyRQ(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("FlyErbil", "AirBookModify", objPaxReq, null);
        }
    }
}
