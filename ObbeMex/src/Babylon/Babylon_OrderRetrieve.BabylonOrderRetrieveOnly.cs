/*
 * Turns the reply text from BabylonOrderRetrieve into an AirResult, through
 * AirSupplierJson.ToAirResult.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Babylon
{
    public partial class Babylon_OrderRetrieve
    {
        public static AirResult BabylonOrderRetrieveOnly(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
