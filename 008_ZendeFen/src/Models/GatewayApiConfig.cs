// The Credimax (hosted checkout) gateway's configuration: the gateway address,
// API version, merchant, API password and currency the checkout uses, read from settings.
namespace ZendeFen.Models
{
    public class GatewayApiConfig
    {
        /// <summary>Where the values come from; the start points it at the site's settings (default: environment variables).</summary>
        public static Func<string, string> Setting = Environment.GetEnvironmentVariable;

        public string GatewayUrl { get; set; } = (Setting("Credimax_GatewayUrl") ?? "").TrimEnd('/');
        public string Version { get; set; } = Setting("Credimax_Version");
        public string MerchantId { get; set; } = Setting("Credimax_MerchantId");
        public string Password { get; set; } = Setting("Credimax_ApiPassword");
        public string Currency { get; set; } = Setting("Credimax_Currency");

        /// <summary>The API user of the merchant.</summary>
        public string Username => "merchant." + MerchantId;
    }
}
