using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.OmanAir
{
    /// <summary>
    /// Oman Air (Farelogix) SOAP calls: the envelope goes to the setting OmanAir_URL with the
    /// method as SOAP action and the OmanAir_SubscriptionKey header.
    /// </summary>
    public class AirCommonWS
    {
        public static string GetResponse(string MethodName, string Request)
        {
            var headers = new Dictionary<string, string> { { "SOAPAction", "\"" + MethodName + "\"" } };
            if (!string.IsNullOrEmpty(Shared.Value("OmanAir_SubscriptionKey")))
            {
                headers.Add("Ocp-Apim-Subscription-Key", Shared.Value("OmanAir_SubscriptionKey"));
            }
            return SupplierHttp.Post(Shared.Value("OmanAir_URL"), Request, "text/xml", headers, En_Provider.OmanAir.ToString(), MethodName);
        }
    }
}
