using TalviNex.SabreWebservices;

namespace ObbeMex.Air.USBangla
{
    /// <summary>
    /// US-Bangla: tickets the held booking. The call goes through AirSupplierJson (setting USBangla_URL).
    /// </summary>
    public class USBangla_CreateTicket
    {
        public static bool USBangla_CreateTicketRQ()
        {
            return AirSupplierJson.Call("USBangla", "CreateTicket", null, null);
        }
    }
}
