using TalviNex.SabreWebservices;

namespace ObbeMex.Air.BraveVo
{
    /// <summary>
    /// BraveVo: tickets the held booking (OTA_AirDemandTicket). The call goes through AirSupplierJson (setting BraveVo_URL).
    /// </summary>
    public class OTA_AirDemandTicket
    {
        public static bool OTA_AirDemandTicketRQ()
        {
            return AirSupplierJson.Call("BraveVo", "AirDemandTicket", null, null);
        }
    }
}
