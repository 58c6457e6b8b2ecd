using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObbeMex.Reward
{
    /// <summary>The member's point balance at the reward service (Reward_URL).</summary>
    public class AvailablePoints
    {
        /// <summary>The points the member (by mobile number) has left (POST Reward_URL/AvailablePoints).</summary>
        public static decimal CheckAvailablePoints(string Mobile)
        {
            string reply = Air.SupplierHttp.Post(Shared.Value("Reward_URL") + "/AvailablePoints", JsonConvert.SerializeObject(new { Mobile }), "application/json", null, "Reward", "AvailablePoints");
            return (decimal?)JObject.Parse(reply)["Points"] ?? 0;
        }
    }
}
