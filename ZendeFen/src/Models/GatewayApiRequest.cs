// The Credimax hosted checkout's request: the operation, order, URL and JSON body of one
// REST call to the gateway.
using Newtonsoft.Json.Linq;

namespace ZendeFen.Models
{
    public class GatewayApiRequest
    {
        private readonly GatewayApiConfig config;

        public GatewayApiRequest(GatewayApiConfig config)
        {
            this.config = config;
        }

        public string ApiOperation { get; set; }
        public string ApiMethod { get; set; }
        public string OrderId { get; set; }
        public string OrderCurrency { get; set; }
        public string RequestUrl { get; set; }
        public string Payload { get; set; }

        private string MerchantUrl => config.GatewayUrl + "/api/rest/version/" + config.Version + "/merchant/" + config.MerchantId;

        /// <summary>The URL that opens a checkout session.</summary>
        public void buildSessionRequestUrl()
        {
            RequestUrl = MerchantUrl + "/session";
        }

        /// <summary>The URL of the order OrderId.</summary>
        public void buildOrderUrl()
        {
            RequestUrl = MerchantUrl + "/order/" + OrderId;
        }

        /// <summary>The body: the operation and the order's id and currency.</summary>
        public void buildPayload()
        {
            var body = new JObject { ["apiOperation"] = ApiOperation };
            if (OrderId != null || OrderCurrency != null)
                body["order"] = new JObject { ["id"] = OrderId, ["currency"] = OrderCurrency };
            Payload = body.ToString();
        }
    }
}
