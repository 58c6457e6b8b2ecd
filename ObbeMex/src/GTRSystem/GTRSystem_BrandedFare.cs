using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// The branded fares of a GTRSystem result offered as branded ("get_branded_fare" yes).
    /// </summary>
    public class GTRSystem_BrandedFare
    {
        /// <summary>
        /// Posts the result last opened on the result page (session SearchAirResults) as JSON to
        /// GTRSystem_URL/BrandedFare (SupplierJson); the reply text.
        /// </summary>
        public static string BrandedFareRQ()
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SearchAirResults.ToString());
            return SupplierJson.Post(En_Provider.GTRSystem.ToString(), "BrandedFare", new { AirResult = objAirResult });
        }

        /// <summary>
        /// Writes the reply's AirResult (its bundle fares) onto the result, lists replaced; a reply
        /// with an Error leaves the result as it was.
        /// </summary>
        public static AirResult BrandedFareRS(string Response, ref AirResult objAirResult)
        {
            JObject json = JObject.Parse(Response);
            if (string.IsNullOrEmpty((string)json["Error"]) && json["AirResult"] is JObject result)
            {
                JsonConvert.PopulateObject(result.ToString(), objAirResult, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return objAirResult;
        }
    }
}
