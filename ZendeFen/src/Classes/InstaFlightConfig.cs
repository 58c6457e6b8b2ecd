using Newtonsoft.Json;

namespace ZendeFen.Classes
{
    /// <summary>
    /// The InstaFlight settings: the PCC the fares come from (InstaFlight_PCC) and the bundled
    /// services offered with them (InstaFlight_BundledServices, JSON; none when unset).
    /// </summary>
    public static class InstaFlightConfig
    {
        public static string InstaPCC => ObbeMex.Shared.Value("InstaFlight_PCC") ?? "";

        public static InstaBundledServices BundledServices
        {
            get
            {
                string json = ObbeMex.Shared.Value("InstaFlight_BundledServices");
                return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<InstaBundledServices>(json);
            }
        }

        public class InstaBundledServices
        {
            public InstaBundledService BundledService { get; set; }
        }

        public class InstaBundledService
        {
            public string MultiCurrencyPrices { get; set; }
        }
    }
}
