using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.ViaCom
{
    /// <summary>
    /// ViaCom JSON calls: the request goes to the setting ViaCom_URL followed by the method name,
    /// with the ViaCom_AccessToken as bearer token.
    /// </summary>
    public class ViaComCommon
    {
        public static string PostMethodGetResponse(string Request, string MethodName)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(Shared.Value("ViaCom_AccessToken")))
            {
                headers.Add("Authorization", "Bearer " + Shared.Value("ViaCom_AccessToken"));
            }
            return SupplierHttp.Post(Shared.Value("ViaCom_URL").TrimEnd('/') + "/" + MethodName, Request, "application/json", headers, En_Provider.ViaCom.ToString(), MethodName);
        }
    }
}
