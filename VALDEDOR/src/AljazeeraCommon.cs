using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VALDEDOR
{
    /// <summary>
    /// Calls to the Jazeera Airways booking API (Jazeera_URL): a session token from the agency's
    /// credentials (Jazeera_UserID, Jazeera_Password, Jazeera_Domain, Jazeera_ChannelType), then
    /// the GET method asked for.
    /// </summary>
    public static class AljazeeraCommon
    {
        private static string Token(HttpClient client, string baseUrl)
        {
            var credentials = new
            {
                credentials = new
                {
                    username = ObbeMex.Shared.Value("Jazeera_UserID"),
                    password = ObbeMex.Shared.Value("Jazeera_Password"),
                    domain = ObbeMex.Shared.Value("Jazeera_Domain"),
                    channelType = ObbeMex.Shared.Value("Jazeera_ChannelType")
                }
            };
            var content = new StringContent(JsonConvert.SerializeObject(credentials), Encoding.UTF8, "application/json");
            string reply = client.PostAsync(baseUrl + "/api/nsk/v1/token", content).Result.Content.ReadAsStringAsync().Result;
            return (string)JObject.Parse(reply)["data"]?["token"];
        }

        /// <summary>
        /// The JSON answer of a GET method of the API; "CurrencyConverter" converts one unit of
        /// FromCurrency into ToCurrency. A token is fetched when none is given. Null on failure.
        /// </summary>
        public static string GetMethodGetResponse(string Method, string Token, string FromCurrency, string ToCurrency)
        {
            string baseUrl = (ObbeMex.Shared.Value("Jazeera_URL") ?? "").TrimEnd('/');
            if (string.IsNullOrEmpty(baseUrl))
                return null;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string token = string.IsNullOrEmpty(Token) ? AljazeeraCommon.Token(client, baseUrl) : Token;
                    string path = Method == "CurrencyConverter"
                        ? "/api/nsk/v1/currency/converter?fromCurrencyCode=" + Uri.EscapeDataString(FromCurrency) + "&toCurrencyCode=" + Uri.EscapeDataString(ToCurrency) + "&amount=1"
                        : "/api/nsk/v1/" + Method;
                    var request = new HttpRequestMessage(HttpMethod.Get, baseUrl + path);
                    request.Headers.TryAddWithoutValidation("Authorization", token);
                    return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("AljazeeraCommon.GetMethodGetResponse " + Method, ex);
                return null;
            }
        }
    }
}
