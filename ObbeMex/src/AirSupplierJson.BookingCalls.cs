using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// The calls on a booking outside the session's search (read, reshop, void, cancel, refund):
    /// the booking's AirResult (Target) and the call's own values go as JSON to the airline's URL
    /// (setting PROVIDER_URL) followed by the operation name, as Send does; a reply member
    /// "AirResult" is written onto Target, not onto the session's result.
    /// </summary>
    public static partial class AirSupplierJson
    {
        /// <summary>The reply when the airline accepted the call, else null.</summary>
        public static JObject SendFor(string Provider, string Operation, AirResult Target, object Args = null)
        {
            string reply = SupplierJson.Post(Provider, Operation, new { AirResult = Target, Args });
            if (string.IsNullOrWhiteSpace(reply))
            {
                return null;
            }
            JObject json = JObject.Parse(reply);
            if (!string.IsNullOrEmpty((string)json["Error"]))
            {
                DBService.GenerateLog(Operation, reply, 0, En_ExecutionStatus.Error.ToString(), En_STP_Module.Flight.ToString(), Provider, Operation, (string)json["Error"]);
                return null;
            }
            if (Target != null && json["AirResult"] is JObject result)
            {
                JsonConvert.PopulateObject(result.ToString(), Target, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return json;
        }

        /// <summary>True when the airline accepted the call.</summary>
        public static bool CallFor(string Provider, string Operation, AirResult Target, object Args = null)
        {
            return SendFor(Provider, Operation, Target, Args) != null;
        }

        /// <summary>The reply's Result (the whole reply text when it has none); null when the airline refused.</summary>
        public static string TextFor(string Provider, string Operation, AirResult Target, object Args = null)
        {
            JObject json = SendFor(Provider, Operation, Target, Args);
            return json == null ? null : ((string)json["Result"] ?? json.ToString(Formatting.None));
        }

        /// <summary>The booking the airline read back (the reply's AirResult); null when it refused.</summary>
        public static AirResult ResultFor(string Provider, string Operation, object Args = null)
        {
            AirResult result = new AirResult();
            return SendFor(Provider, Operation, result, Args) == null ? null : result;
        }

        /// <summary>
        /// The booking in a reply an earlier step handed back (its member AirResult); an empty
        /// AirResult when the reply holds none.
        /// </summary>
        public static AirResult ToAirResult(string Reply)
        {
            if (string.IsNullOrWhiteSpace(Reply) || !Reply.TrimStart().StartsWith("{"))
            {
                return new AirResult();
            }
            return JObject.Parse(Reply)["AirResult"]?.ToObject<AirResult>() ?? new AirResult();
        }
    }
}
