using TalviNex.Activities;

namespace ObbeMex.Tour
{
    /// <summary>
    /// The activity (tour) suppliers' calls (SupplierJson, setting SUPPLIER_URL): the search, the
    /// fresh prices and tour options of one activity, and its booking; each reply is read as the
    /// activity model.
    /// </summary>
    public static class ActivitiesWS
    {
        public static List<ActivityServiceResult> Search(string Supplier, ActivitiesSearch objActivitiesSearch)
        {
            return SupplierJson.Post<List<ActivityServiceResult>>(Supplier, "Search", new { Search = objActivitiesSearch });
        }

        public static ActivityServiceResult RePricing(string Supplier, ActivityServiceResult objActivity, ActivitiesSearch objActivitiesSearch)
        {
            return SupplierJson.Post<ActivityServiceResult>(Supplier, "RePricing", new { Activity = objActivity, Search = objActivitiesSearch });
        }

        public static ActivityServiceResult Book(string Supplier, ActivityServiceResult objActivity, PassengerDetails objPassengerDetails)
        {
            return SupplierJson.Post<ActivityServiceResult>(Supplier, "Book", new { Activity = objActivity, Passenger = objPassengerDetails });
        }
    }
}
