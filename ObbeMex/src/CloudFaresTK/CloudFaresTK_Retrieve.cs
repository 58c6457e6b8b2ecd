using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFaresTK
{
    /// <summary>
    /// CloudFaresTK: the retrieve key of the booking to ticket, and the booking read back after ticketing. The call goes through AirSupplierJson (setting CloudFaresTK_URL).
    /// </summary>
    public class CloudFaresTK_Retrieve
    {
        public static string RetrieveTicketingRQ()
        {
            return AirSupplierJson.Text("CloudFaresTK", "RetrieveTicketing", null, null);
        }

        public static bool RetrievePNRafterTicketing()
        {
            return AirSupplierJson.Call("CloudFaresTK", "RetrievePNR", null, null);
        }
    }
}
