// The Credimax (hosted checkout) gateway's configuration: the gateway address,
// API version, merchant, API password and currency the checkout uses, read from settings.
namespace ZendeFen.Models
{
    public class GatewayApiConfig
    {
        public string GatewayUrl { get; set; } = (ObbeMex.Shared.Value("Credimax_GatewayUrl") ?? "").TrimEnd('/');
        public string Version { get; set; } = ObbeMex.Shared.Value("Credimax_Version");
        public string MerchantId { get; set; } = ObbeMex.Shared.Value("Credimax_MerchantId");
        public string Password { get; set; } = ObbeMex.Shared.Value("Credimax_ApiPassword");
        public string Currency { get; set; } = ObbeMex.Shared.Value("Credimax_Currency");

        /// <summary>The API user of the merchant.</summary>
        public string Username => "merchant." + MerchantId;
    }
}
