using Newtonsoft.Json;
using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio time slots (setting Ralvivio_URL): the slots of the selected tour options, written onto the result.</summary>
    public static class RalvivioTimeSlot
    {
        public static ActivityServiceResult TimeSlot(ActivityServiceResult objActivityServiceResult)
        {
            string reply = SupplierJson.Post("Ralvivio", "TimeSlot", objActivityServiceResult);
            if (!string.IsNullOrWhiteSpace(reply))
            {
                JsonConvert.PopulateObject(reply, objActivityServiceResult, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return objActivityServiceResult;
        }
    }
}
