using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PKFares
{
    /// <summary>
    /// PKFares: tickets the priced order. The call goes through AirSupplierJson (setting PKFares_URL).
    /// </summary>
    public class PKFares_Ticketing
    {
        public static bool TicketingRQ(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("PKFares", "Ticketing", objPaxReq, null);
        }
    }
}
