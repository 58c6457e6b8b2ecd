using System.Collections.Generic;
using Newtonsoft.Json;
using ObbeMex.Air;

namespace ObbeMex
{
    /// <summary>
    /// JSON calls of the non-air supplier wrappers (insurance, meet and greet, virtual cards): the
    /// request goes as JSON to the supplier's URL (setting SUPPLIER_URL) followed by the operation
    /// name, with the setting SUPPLIER_APIKey as api-key header when set, through SupplierHttp
    /// (logged, errors raised as the provider's web-connection error). The reply text comes back.
    /// </summary>
    public static class SupplierJson
    {
        public static string Post(string Supplier, string Operation, object Request, IDictionary<string, string> Headers = null)
        {
            string url = Shared.Value(Supplier + "_URL");
            if (string.IsNullOrEmpty(url))
            {
                throw new System.Exception(Supplier + "_URL is not set");
            }
            var headers = Headers ?? new Dictionary<string, string>();
            string apiKey = Shared.Value(Supplier + "_APIKey");
            if (!string.IsNullOrEmpty(apiKey))
            {
                headers["api-key"] = apiKey;
            }
            return SupplierHttp.Post(url.TrimEnd('/') + "/" + Operation, JsonConvert.SerializeObject(Request), "application/json", headers, Supplier, Operation);
        }

        /// <summary>The reply read as T (default when empty).</summary>
        public static T Post<T>(string Supplier, string Operation, object Request, IDictionary<string, string> Headers = null)
        {
            string reply = Post(Supplier, Operation, Request, Headers);
            return string.IsNullOrWhiteSpace(reply) ? default(T) : JsonConvert.DeserializeObject<T>(reply);
        }
    }
}
