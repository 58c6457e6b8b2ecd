using Newtonsoft.Json.Linq;
using TalviNex.Insurance;

namespace ObbeMex.Insurance.TuneProtect
{
    /// <summary>Tune Protect (setting TuneProtect_URL): confirms the purchase of the selected plan, and gives the booked policy's lookup URL.</summary>
    public static class Ins_TuneProtect
    {
        public static string TuneProtectIssuePolicy_ConfirmPurchaseWS(PassengerDetailsRequest objPassengerDetailsRequest, Ins_Search_RQ objIns_Search_RQ)
        {
            return InsuranceHttp.Call("TuneProtect", "ConfirmPurchase", objPassengerDetailsRequest, objIns_Search_RQ);
        }

        /// <summary>The policy lookup URL (reply member PolicyLookupURL) of the search's booking; null when the reply has none.</summary>
        public static string TunePrtect_RetrivePolicy(string SearchId)
        {
            string reply = SupplierJson.Post("TuneProtect", "RetrievePolicy", new { SearchId });
            return string.IsNullOrWhiteSpace(reply) ? null : (string)JObject.Parse(reply)["PolicyLookupURL"];
        }
    }
}
