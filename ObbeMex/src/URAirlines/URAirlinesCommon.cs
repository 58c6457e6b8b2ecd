using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.URAirlines
{
    /// <summary>
    /// UR Airlines OTA XML calls: the request goes to the setting URAirlines_URL with the
    /// URAirlines_AuthorizationKey as Authorization header.
    /// </summary>
    public class URAirlinesCommon
    {
        public enum En_RequestName
        {
            OTA_AirLowFareSearch,
            OTA_OrderCreate,
            OTA_Read,
            OTA_Cancel,
            OTA_AirBookModify,
        }

        public static string GetResponse(string Request, En_RequestName RequestName)
        {
            var headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(Shared.Value("URAirlines_AuthorizationKey")))
            {
                headers.Add("Authorization", Shared.Value("URAirlines_AuthorizationKey"));
            }
            return SupplierHttp.Post(Shared.Value("URAirlines_URL"), Request, "text/xml", headers, En_Provider.URAirlines.ToString(), RequestName.ToString());
        }
    }
}
