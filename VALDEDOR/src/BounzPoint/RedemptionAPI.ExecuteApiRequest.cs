using System;
using System.Net.Http;
using System.Text;
using ObbeMex;

namespace VALDEDOR.BounzPoint
{
    public partial class RedemptionAPI
    {
        /// <summary>
        /// Sends one request to the loyalty service: the body is posted to the operation named by
        /// apiName under the BounzPoint_URL setting (a JSON body as JSON, a bare value such as
        /// GetPoints' membership number as plain text), and the reply body is returned as it came.
        /// Transport errors surface as an exception tagged with the BounzPoint provider.
        /// </summary>
        private static string ExecuteApiRequest(string apiName, string request)
        {
            try
            {
                string url = (Shared.Value("BounzPoint_URL") ?? "").TrimEnd('/') + "/" + apiName;
                using var client = new HttpClient();
                string body = (request ?? "").Trim();
                using var content = new StringContent(body, Encoding.UTF8, body.StartsWith("{") || body.StartsWith("[") ? "application/json" : "text/plain");
                var response = client.PostAsync(url, content).Result;
                return response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            {
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.DataAccess, System.Reflection.MethodBase.GetCurrentMethod(), ex, TalviNex.En_Provider.BounzPoint.ToString()));
            }
        }
    }
}
