using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    public static partial class AirSupplierJson
    {
        /// <summary>
        /// The search-side calls (availability, branded fares, upsell offers) on one result: the
        /// result goes as JSON (AirResult) to PROVIDER_URL/Operation, and the reply member
        /// "AirResult" (its bundle fares, availability, prices, ...) is written onto that result,
        /// lists replaced. False when the airline answered nothing or refused ("Error").
        /// </summary>
        public static bool Update(string Provider, string Operation, AirResult objAirResult)
        {
            string reply = SupplierJson.Post(Provider, Operation, new { AirResult = objAirResult });
            if (string.IsNullOrWhiteSpace(reply))
            {
                return false;
            }
            JObject json = JObject.Parse(reply);
            if (!string.IsNullOrEmpty((string)json["Error"]))
            {
                DBService.GenerateLog(Operation, reply, 0, En_ExecutionStatus.Error.ToString(), En_STP_Module.Flight.ToString(), Provider, Operation, (string)json["Error"]);
                return false;
            }
            if (json["AirResult"] is JObject result)
            {
                JsonConvert.PopulateObject(result.ToString(), objAirResult, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return true;
        }
    }
}
