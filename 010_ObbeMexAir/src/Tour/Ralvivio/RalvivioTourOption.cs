using Newtonsoft.Json;
using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio tour options (setting Ralvivio_URL): the tour's current details, options and transfer prices written onto the chosen result.</summary>
    public static class RalvivioTourOption
    {
        public static ActivityServiceResult TourOption(ActivityServiceResult objActivityServiceResult)
        {
            string reply = SupplierJson.Post("Ralvivio", "TourOption", objActivityServiceResult);
            if (!string.IsNullOrWhiteSpace(reply))
            {
                JsonConvert.PopulateObject(reply, objActivityServiceResult, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            return objActivityServiceResult;
        }
    }
}
