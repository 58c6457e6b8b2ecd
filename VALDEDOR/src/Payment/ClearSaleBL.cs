using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex.Classes;
using TalviNex.SabreWebservices;
using System;
using System.Net.Http;
using System.Text;

namespace VALDEDOR.Payment
{
    /// <summary>
    /// ClearSale fraud check before the payment: a token from the API key and client credentials
    /// (ClearSale_URL + /api/auth/login), then the reservation sent with it (ClearSale_URL +
    /// /api/reservation). Requests and replies are logged under the provider "ClearSale".
    /// </summary>
    public static class ClearSaleBL
    {
        private const string Provider = "ClearSale";

        /// <summary>The token ClearSale gives for the configured credentials; null when it gives none.</summary>
        public static ClearSaleToken login()
        {
            string body = new JObject
            {
                ["ApiKey"] = ObbeMex.Shared.Value(Const_ClearSale.ClearSale_ApiKey),
                ["ClientID"] = ObbeMex.Shared.Value(Const_ClearSale.ClearSale_ClientId),
                ["ClientSecret"] = ObbeMex.Shared.Value(Const_ClearSale.ClearSale_ClientSecret)
            }.ToString(Formatting.None);
            string reply = Send("/api/auth/login", null, body);
            ErrorLogBL.MyLog("Login_Response", reply, Provider, "Log", null);
            JToken token = JObject.Parse(reply)["Token"];
            string value = token?.Type == JTokenType.Object ? (string)token["Value"] : (string)token;
            return string.IsNullOrEmpty(value) ? null : new ClearSaleToken { TokenValue = value };
        }

        /// <summary>Sends the reservation; a refusal (an error status) is thrown with ClearSale's reply.</summary>
        public static string SendReservation(string Token, clearpay input)
        {
            string body = JsonConvert.SerializeObject(input);
            ErrorLogBL.MyLog("Reservation_Request", body, Provider, "Log", null);
            string reply = Send("/api/reservation", Token, body);
            ErrorLogBL.MyLog("Reservation_Response", reply, Provider, "Log", null);
            return reply;
        }

        private static string Send(string path, string bearerToken, string body)
        {
            using HttpClient client = new HttpClient();
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ObbeMex.Shared.Value(Const_ClearSale.ClearSale_URL) + path);
            if (bearerToken != null)
            {
                request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + bearerToken);
            }
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            using HttpResponseMessage response = client.Send(request);
            string reply = response.Content.ReadAsStringAsync().Result;
            string errorStatus = ObbeMex.Shared.Value(Const_ClearSale.ClearSale_ErrorStatusCode);
            if (!response.IsSuccessStatusCode || (!string.IsNullOrEmpty(errorStatus) && ((int)response.StatusCode).ToString() == errorStatus))
            {
                throw new InvalidOperationException("ClearSale " + (int)response.StatusCode + ": " + reply);
            }
            return reply;
        }
    }
}
