using TalviNex.Activities;

namespace ObbeMex.Tour.Ralvivio
{
    /// <summary>Ralvivio (setting Ralvivio_URL): the time slots of the selected tour options; the activity comes back with them.</summary>
    public static class RalvivioTimeSlot
    {
        public static ActivityServiceResult TimeSlot(ActivityServiceResult objActivity)
        {
            ActivityServiceResult objReply = SupplierJson.Post<ActivityServiceResult>(TalviNex.En_Provider.Ralvivio.ToString(), "TimeSlot", new { Activity = objActivity });
            objReply.Supplier = objActivity.Supplier;
            return objReply;
        }
    }
}
