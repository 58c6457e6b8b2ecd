using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// The ticketing-side calls of the airline adapters that have no transport of their own: the
    /// session's AirResult, the passengers and the call's own values go as JSON to the airline's
    /// URL (setting PROVIDER_URL) followed by the operation name (SupplierJson). A reply member
    /// "Error" is the airline's refusal; a reply member "AirResult" (PNR, order, ticket numbers,
    /// status, ...) is written onto the session's AirResult; a reply member "PassengerDetails" (the
    /// travellers in the order sent, e.g. their eTicketNumber) is written onto the travellers sent,
    /// which are kept as the session's; a reply member "Result" is the value a step hands on (a
    /// token, a retrieve key, a reply to read).
    /// </summary>
    public static partial class AirSupplierJson
    {
        /// <summary>The reply when the airline accepted the call, else null.</summary>
        public static JObject Send(string Provider, string Operation, PassengerDetailsRequest objPaxReq = null, object Args = null)
        {
            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string reply = SupplierJson.Post(Provider, Operation, new { AirResult = objAirResult, PassengerDetails = objPaxReq, Args });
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
            if (json["AirResult"] is JObject result && objAirResult != null)
            {
                JsonConvert.PopulateObject(result.ToString(), objAirResult);
                SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
            }
            if (json["PassengerDetails"] is JArray travellers && objPaxReq?.PassengerDetails != null)
            {
                foreach (var (pax, replied) in objPaxReq.PassengerDetails.Zip(travellers))
                {
                    JsonConvert.PopulateObject(replied.ToString(), pax);
                }
                SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), objPaxReq);
            }
            return json;
        }

        /// <summary>True when the airline accepted the call.</summary>
        public static bool Call(string Provider, string Operation, PassengerDetailsRequest objPaxReq = null, object Args = null)
        {
            return Send(Provider, Operation, objPaxReq, Args) != null;
        }

        /// <summary>
        /// Reads a reply a request step handed back: true when it is not empty and, being JSON,
        /// carries no Error.
        /// </summary>
        public static bool Accepted(string Response)
        {
            if (string.IsNullOrWhiteSpace(Response))
            {
                return false;
            }
            if (!Response.TrimStart().StartsWith("{"))
            {
                return true;
            }
            return string.IsNullOrEmpty((string)JObject.Parse(Response)["Error"]);
        }

        /// <summary>The reply's Result (the whole reply text when it has none); null when the airline refused.</summary>
        public static string Text(string Provider, string Operation, PassengerDetailsRequest objPaxReq = null, object Args = null)
        {
            JObject json = Send(Provider, Operation, objPaxReq, Args);
            return json == null ? null : ((string)json["Result"] ?? json.ToString(Formatting.None));
        }
    }
}
