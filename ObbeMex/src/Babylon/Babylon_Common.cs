using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon NDC XML calls: the request goes to the setting Babylon_URL followed by the service
    /// name, with the Babylon_APIKey as API key header.
    /// </summary>
    public class Babylon_Common
    {
        public static string PostMethodGetResponse(string Request, string ServiceName)
        {
            var headers = new Dictionary<string, string> { { "api-key", Shared.Value("Babylon_APIKey") ?? "" } };
            return SupplierHttp.Post(Shared.Value("Babylon_URL").TrimEnd('/') + "/" + ServiceName, Request, "application/xml", headers, En_Provider.Babylon.ToString(), ServiceName);
        }
    }
}
