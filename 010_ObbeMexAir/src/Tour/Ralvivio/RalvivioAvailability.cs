using Newtonsoft.Json;
using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio availability (setting Ralvivio_URL): the availability of the selected tour options, written onto the result.</summary>
    public static class RalvivioAvailability
    {
        public static ActivityServiceResult Availability(ActivityServiceResult objActivityServiceResult)
        {
            string reply = SupplierJson.Post("Ralvivio", "Availability", objActivityServiceResult);
            if (!string.IsNullOrWhiteSpace(reply))
            {
                JsonConvert.PopulateObject(reply, objActivityServiceResult, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return objActivityServiceResult;
        }
    }
}
