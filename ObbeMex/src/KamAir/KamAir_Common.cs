using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.KamAir
{
    /// <summary>KamAir (Crane) SOAP calls: the envelope goes to the setting KamAir_URL.</summary>
    public class KamAir_Common
    {
        public static string PostMethodGetResponse(string Request, string RequestName)
        {
            return SupplierHttp.PostSoap(Shared.Value("KamAir_URL"), Request, RequestName, En_Provider.KamAir.ToString(), RequestName);
        }
    }
}
