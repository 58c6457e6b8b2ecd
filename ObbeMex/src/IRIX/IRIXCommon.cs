using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.IRIX
{
    /// <summary>
    /// IRIX flight JSON calls: the request goes to the setting IRIXFlight_URL followed by the
    /// method name, with the IRIX client id and secret as headers.
    /// </summary>
    public class IRIXCommon
    {
        public static string PostMethodResponse(string Request, string MethodName, TalviNex.SabreWebservices.AirResult Itinerary)
        {
            var headers = new Dictionary<string, string>
            {
                { "ClientId", Shared.Value("IRIXFlight_ClientId") ?? "" },
                { "ClientSecret", Shared.Value("IRIXFlight_ClientSecret") ?? "" },
            };
            return SupplierHttp.Post(Shared.Value("IRIXFlight_URL").TrimEnd('/') + "/" + MethodName, Request, "application/json", headers, En_Provider.IRIX.ToString(), MethodName, Itinerary == null ? 0 : Itinerary.MultiSupplierId);
        }
    }
}
