using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Cockpit
{
    public partial class Cockpit_SearchUpsell
    {
        /// <summary>
        /// Asks Cockpit for the upsell fares of the chosen result: its fare id and the itinerary id
        /// of each journey, with the Cockpit_login/Cockpit_password credentials, posted to
        /// Cockpit_URL + "/upsell". The reply text is what Cockpit_SearchUpsellRS reads.
        /// </summary>
        public static string Cockpit_SearchUpsellRQ(AirResult objAirResult)
        {
            string request = JsonConvert.SerializeObject(new
            {
                login = Shared.Value("Cockpit_login"),
                password = Shared.Value("Cockpit_password"),
                fareId = objAirResult.Cockpit_fareId,
                itineraryIdList = objAirResult.AirResultFromTo.Select(f => f.Cockpit_id).ToList(),
            });
            return SupplierHttp.Post((Shared.Value("Cockpit_URL") ?? "").TrimEnd('/') + "/upsell", request, "application/json", new Dictionary<string, string>(), En_Provider.CockpitEmirate.ToString(), "Cockpit_SearchUpsellRQ");
        }

        /// <summary>A separate copy of the object with the same values (a JSON round trip).</summary>
        public static T DeepCopy<T>(T Obj)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(Obj));
        }
    }
}
