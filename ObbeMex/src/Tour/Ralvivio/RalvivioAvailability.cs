using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio (setting Ralvivio_URL): whether the selected tour options are available on the chosen date; the activity comes back as Ralvivio answers it.</summary>
    public static class RalvivioAvailability
    {
        public static ActivityServiceResult Availability(ActivityServiceResult objActivity)
        {
            ActivityServiceResult objReply = SupplierJson.Post<ActivityServiceResult>(TalviNex.En_Provider.Ralvivio.ToString(), "Availability", new { Activity = objActivity });
            objReply.Supplier = objActivity.Supplier;
            return objReply;
        }
    }
}
