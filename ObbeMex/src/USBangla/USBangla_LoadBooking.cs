using TalviNex.SabreWebservices;

namespace ObbeMex.Air.USBangla
{
    /// <summary>
    /// US-Bangla: reads the booking PNRNo back and the booking in its reply. The call goes through AirSupplierJson (setting USBangla_URL).
    /// </summary>
    public partial class USBangla_LoadBooking
    {
        /// <summary>The booking's reply, null when refused.</summary>
        public static string LoadBookingRQ(string PNRNo)
        {
            return AirSupplierJson.SendFor("USBangla", "LoadBooking", null, new { PNRNo })?.ToString();
        }

        public static AirResult USBanglaRetrievePNR(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
