using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.Flybaghdad
{
    /// <summary>
    /// Fly Baghdad OTA XML calls: the request goes to the setting Flybaghdad_URL with the
    /// Flybaghdad_AuthorizationKey as Authorization header.
    /// </summary>
    public class FlybaghdadCommon
    {
        public enum En_RequestName
        {
            OTA_AirLowFareSearchWS,
            OTA_AirBookWS,
            OTA_ReadWS,
            OTA_CancelWS,
        }

        public static string GetResponse(string Request, En_RequestName RequestName)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(Shared.Value("Flybaghdad_AuthorizationKey")))
            {
                headers.Add("Authorization", Shared.Value("Flybaghdad_AuthorizationKey"));
            }
            return SupplierHttp.Post(Shared.Value("Flybaghdad_URL"), Request, "text/xml", headers, En_Provider.Flybaghdad.ToString(), RequestName.ToString());
        }
    }
}
