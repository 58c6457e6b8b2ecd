// The Credimax hosted checkout's checkout-session answer: the session id and version and
// the success indicator the hosted checkout page needs.
using Newtonsoft.Json.Linq;

namespace ZendeFen.Models
{
    public class CheckoutSessionModel
    {
        public string Id { get; set; }
        public string Version { get; set; }
        public string SuccessIndicator { get; set; }

        public static CheckoutSessionModel toCheckoutSessionModel(string response)
        {
            JObject json = JObject.Parse(response);
            return new CheckoutSessionModel
            {
                Id = (string)json.SelectToken("session.id"),
                Version = (string)json.SelectToken("session.version"),
                SuccessIndicator = (string)json["successIndicator"]
            };
        }
    }
}
