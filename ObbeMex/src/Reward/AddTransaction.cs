using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Reward
{
    /// <summary>Loyalty points for a booking, at the reward service (Reward_URL).</summary>
    public class AddTransaction
    {
        /// <summary>
        /// Adds the booking in session (its PNR and net price) to the member's points
        /// (POST Reward_URL/AddTransaction); true when the service reports success.
        /// </summary>
        public static bool AddLoyaltyTransaction(string Mobile, string Module)
        {
            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string request = JsonConvert.SerializeObject(new { Mobile, Module, ReferenceNo = airResult?.PNRNo, Amount = airResult?.NetPrice ?? 0 });
            string reply = Air.SupplierHttp.Post(Shared.Value("Reward_URL") + "/AddTransaction", request, "application/json", null, "Reward", "AddTransaction");
            return string.Equals((string)JObject.Parse(reply)["Status"], "Success", StringComparison.OrdinalIgnoreCase);
        }
    }
}
