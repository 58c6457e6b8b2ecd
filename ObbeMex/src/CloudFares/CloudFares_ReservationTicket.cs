using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFares
{
    /// <summary>
    /// CloudFares: tickets the reservation of the retrieve key. The call goes through AirSupplierJson (setting CloudFares_URL).
    /// </summary>
    public class CloudFares_ReservationTicket
    {
        public static bool ReservationTicketingRQRS(string RetrieveKey)
        {
            return AirSupplierJson.Call("CloudFares", "ReservationTicketing", null, new { RetrieveKey });
        }
    }
}
