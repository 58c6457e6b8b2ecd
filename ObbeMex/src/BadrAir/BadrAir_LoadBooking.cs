using TalviNex.SabreWebservices;

namespace ObbeMex.Air.BadrAir
{
    /// <summary>
    /// Badr Airlines: reads the booking PNRNo back and the booking in its reply. The call goes through AirSupplierJson (setting BadrAir_URL).
    /// </summary>
    public partial class BadrAir_LoadBooking
    {
        /// <summary>The booking's reply, null when refused.</summary>
        public static string LoadBookingRQ(string PNRNo)
        {
            return AirSupplierJson.SendFor("BadrAir", "LoadBooking", null, new { PNRNo })?.ToString();
        }

        public static AirResult BadrAirRetrievePNR(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
