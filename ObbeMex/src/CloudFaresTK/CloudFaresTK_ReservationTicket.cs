using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFaresTK
{
    /// <summary>
    /// CloudFaresTK: tickets the reservation of the retrieve key. The call goes through AirSupplierJson (setting CloudFaresTK_URL).
    /// </summary>
    public class CloudFaresTK_ReservationTicket
    {
        public static bool ReservationTicketingRQRS(string RetrieveKey)
        {
            return AirSupplierJson.Call("CloudFaresTK", "ReservationTicketing", null, new { RetrieveKey });
        }
    }
}
