using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using ZentaVik;

namespace ObbeMex.Hotel
{
    /// <summary>
    /// The one transport of the hotel supplier helpers: the request the caller built goes as JSON
    /// to the supplier's URL (setting SUPPLIER_URL) followed by the operation name, request and
    /// reply are logged (DBService), and the reply JSON is read into the type the caller expects.
    /// A bearer token the supplier handed out (HotelWs) goes along as the Authorization header.
    /// A failed connection or an HTTP error status is raised as the provider's web-connection error.
    /// </summary>
    public static class HotelSupplierHttp
    {
        private static readonly HttpClient client = new HttpClient();

        public static string PostJson(string Url, string Body, string Supplier, string Operation, string BearerToken = null)
        {
            string response = null;
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, Url))
                {
                    message.Content = new StringContent(Body ?? "", Encoding.UTF8, "application/json");
                    if (!string.IsNullOrEmpty(BearerToken))
                    {
                        message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", BearerToken);
                    }
                    int timeout = Shared.Value<int>("MISC_HotelTimeoutSeconds", "60");
                    using (var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)))
                    using (HttpResponseMessage reply = client.SendAsync(message, cts.Token).Result)
                    {
                        response = reply.Content.ReadAsStringAsync().Result;
                        reply.EnsureSuccessStatusCode();
                    }
                }
                sw.Stop();
                DBService.GenerateLog(Body, response, (int)Math.Ceiling(sw.Elapsed.TotalSeconds), En_ExecutionStatus.Success.ToString(), En_STP_Module.Hotel.ToString(), Supplier, Operation, "Successful");
                return response;
            }
            catch (Exception ex)
            {
                sw.Stop();
                DBService.GenerateLog(Body, response, (int)Math.Ceiling(sw.Elapsed.TotalSeconds), En_ExecutionStatus.Error.ToString(), En_STP_Module.Hotel.ToString(), Supplier, Operation, ex.Message);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.WebConnectionForRS, MethodBase.GetCurrentMethod(), ex, Supplier));
            }
        }

        /// <summary>Posts Request to the supplier's Operation and reads the reply as T (default when empty).</summary>
        public static T Post<T>(string Supplier, string Operation, object Request)
        {
            string url = Shared.Value(Supplier + "_URL");
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(Supplier + "_URL is not set");
            }
            string reply = PostJson(url.TrimEnd('/') + "/" + Operation, JsonConvert.SerializeObject(Request), Supplier, Operation, HotelWs.Token(Supplier));
            return string.IsNullOrWhiteSpace(reply) ? default(T) : JsonConvert.DeserializeObject<T>(reply);
        }

        /// <summary>
        /// Posts Request to the supplier's Operation and writes the values of the reply onto
        /// Target: the supplier's answer (prices, status, booking numbers) updates the caller's object.
        /// </summary>
        public static void PostInto(string Supplier, string Operation, object Request, object Target)
        {
            string url = Shared.Value(Supplier + "_URL");
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(Supplier + "_URL is not set");
            }
            string reply = PostJson(url.TrimEnd('/') + "/" + Operation, JsonConvert.SerializeObject(Request), Supplier, Operation, HotelWs.Token(Supplier));
            if (!string.IsNullOrWhiteSpace(reply) && Target != null)
            {
                // Lists (rooms, rates) are merged item by item, so a room the supplier answers for
                // is updated in place rather than added a second time.
                JObject merged = JObject.FromObject(Target);
                merged.Merge(JObject.Parse(reply), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Merge });
                JsonConvert.PopulateObject(merged.ToString(), Target, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
        }
    }
}
