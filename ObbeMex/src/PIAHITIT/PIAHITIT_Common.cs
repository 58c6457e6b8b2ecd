using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.PIAHITIT
{
    /// <summary>PIA (Crane) SOAP calls: the envelope goes to the setting PIAHITIT_URL.</summary>
    public class PIAHITIT_Common
    {
        public static string PostMethodGetResponse(string Request, string RequestName)
        {
            return SupplierHttp.PostSoap(Shared.Value("PIAHITIT_URL"), Request, RequestName, En_Provider.PIAHITIT.ToString(), RequestName);
        }
    }
}
