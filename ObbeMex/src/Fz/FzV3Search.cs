using Newtonsoft.Json;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Fz
{
    public class FzV3Search
    {
        /// <summary>A separate copy of the result, its journeys and prices included, so changing the copy leaves the original as it was.</summary>
        public static AirResult CloonAirResult(AirResult objAirResult)
        {
            return JsonConvert.DeserializeObject<AirResult>(JsonConvert.SerializeObject(objAirResult));
        }
    }
}
