using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFares
{
    /// <summary>
    /// CloudFares: the retrieve key of the booking to ticket, and the booking read back after ticketing. The call goes through AirSupplierJson (setting CloudFares_URL).
    /// </summary>
    public class CloudFares_Retrieve
    {
        public static string RetrieveTicketingRQ()
        {
            return AirSupplierJson.Text("CloudFares", "RetrieveTicketing", null, null);
        }

        public static bool RetrievePNRafterTicketing()
        {
            return AirSupplierJson.Call("CloudFares", "RetrievePNR", null, null);
        }
    }
}
