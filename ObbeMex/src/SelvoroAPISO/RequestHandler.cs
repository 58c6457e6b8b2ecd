using System.Collections.Generic;
using TalviNex;

namespace ObbeMex.Air.SelvoroAPISO
{
    /// <summary>APISO JSON calls: the request goes to the caller's URL (Apiso_RequestUrl) with its signed headers.</summary>
    public class RequestHandler
    {
        public static string GetResponse(string Request, string Url, string RequestName, Dictionary<string, object> Header)
        {
            var headers = new Dictionary<string, string>();
            foreach (var item in Header)
            {
                headers[item.Key] = System.Convert.ToString(item.Value);
            }
            return SupplierHttp.Post(Url, Request, "application/json", headers, "Apiso", RequestName);
        }
    }
}
