// The Credimax hosted checkout's client: sends a GatewayApiRequest to the gateway with the
// merchant's API credentials (HTTP basic) and returns the response body.
using System.Net.Http.Headers;
using System.Text;

namespace ZendeFen.Models
{
    public class GatewayApiClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly GatewayApiConfig config;

        public GatewayApiClient(GatewayApiConfig config)
        {
            this.config = config;
        }

        public string SendTransaction(GatewayApiRequest request)
        {
            var message = new HttpRequestMessage(new HttpMethod(request.ApiMethod ?? "GET"), request.RequestUrl);
            message.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(config.Username + ":" + config.Password)));
            if (request.Payload != null)
                message.Content = new StringContent(request.Payload, Encoding.UTF8, "application/json");
            using (var response = http.Send(message))
            using (var reader = new StreamReader(response.Content.ReadAsStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
