namespace ObbeMex.Air.Spicejet
{
    public partial class SpicejetGetSSRAvailibiltyForBookings
    {
        /// <summary>The meal's name for an SSR code, or "NA" when the code is no meal (the meal list IndiGo reads too).</summary>
        public static string GetMealItem(string SSRCode)
        {
            return ObbeMex.SyriVik.IndigoGetSSRAvailabilityForBooking.GetMealItem(SSRCode);
        }
    }
}
