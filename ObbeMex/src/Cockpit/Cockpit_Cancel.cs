namespace ObbeMex.Air.Cockpit
{
    /// <summary>
    /// Private connect (Cockpit): cancels the booking Locator. The call goes through AirSupplierJson (setting Cockpit_URL).
    /// </summary>
    public partial class Cockpit_Cancel
    {
        public static bool Cockpit_CancelBookingRQRS(string Locator)
        {
            return AirSupplierJson.CallFor("Cockpit", "CancelBooking", null, new { Locator });
        }
    }
}
