using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>
    /// Ralvivio booking (setting Ralvivio_URL): books the selected tour options for the passenger;
    /// the supplier's booking code and references are written onto the result (a reply member
    /// "Error" is raised).
    /// </summary>
    public static class RalvivioBooking
    {
        public static ActivityServiceResult Book(ActivityServiceResult objActivityServiceResult, PassengerDetails objPassengerDetails)
        {
            string reply = SupplierJson.Post("Ralvivio", "Book", new { Tour = objActivityServiceResult, Passenger = objPassengerDetails });
            if (string.IsNullOrWhiteSpace(reply))
            {
                throw new System.Exception("Ralvivio Book: empty reply");
            }
            string error = (string)JObject.Parse(reply)["Error"];
            if (!string.IsNullOrEmpty(error))
            {
                throw new System.Exception(error);
            }
            JsonConvert.PopulateObject(reply, objActivityServiceResult);
            return objActivityServiceResult;
        }
    }
}
