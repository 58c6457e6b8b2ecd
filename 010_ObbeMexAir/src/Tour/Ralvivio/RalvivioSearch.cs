using System.Collections.Generic;
using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio tours search (setting Ralvivio_URL): the tours offered for the search's city, date and passengers.</summary>
    public static class RalvivioSearch
    {
        public static List<ActivityServiceResult> Search(ActivitiesSearch objActivitiesSearch)
        {
            return SupplierJson.Post<List<ActivityServiceResult>>("Ralvivio", "Search", objActivitiesSearch) ?? new List<ActivityServiceResult>();
        }
    }
}
