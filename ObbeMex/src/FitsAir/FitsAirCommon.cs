using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.FitsAir
{
    /// <summary>FitsAir (KIU) XML calls: the request goes to the setting FitsAir_URL.</summary>
    public class FitsAirCommon
    {
        public static string GetResponse(string Request, string RequestName)
        {
            return SupplierHttp.Post(Shared.Value("FitsAir_URL"), Request, "text/xml", null, En_Provider.FitsAir.ToString(), RequestName);
        }
    }
}
