namespace ZendeFen.Classes
{
    /// <summary>Application settings of the booking pages.</summary>
    public static class ApplicationSetting
    {
        /// <summary>The itinerary type of fares from a QR PCC (setting QuickRAPI_ItinType, default QuickRAPI).</summary>
        public static string QuickRAPI => ObbeMex.Shared.Value<string>("QuickRAPI_ItinType", "QuickRAPI");
    }
}
