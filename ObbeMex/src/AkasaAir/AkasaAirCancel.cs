using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkasaAir
{
    /// <summary>
    /// Akasa Air: the cancellation of the booking read back, its refund and its commit. The call goes through AirSupplierJson (setting AkasaAir_URL).
    /// </summary>
    public partial class AkasaAirCancel
    {
        public static bool Cancel(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("AkasaAir", "Cancel", objAirResult);
        }

        /// <summary>The amount the cancellation returns ("0" when refused).</summary>
        public static string GetBookingForCancel(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AkasaAir", "GetBookingForCancel", objAirResult) ?? "0";
        }

        public static bool Refund(string Amount, AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("AkasaAir", "Refund", objAirResult, new { Amount });
        }

        public static bool GETBookings(AirResult objAirResult, string Token)
        {
            return AirSupplierJson.CallFor("AkasaAir", "GetBooking", objAirResult, new { Token });
        }

        /// <summary>The booking's state after the commit, null when refused.</summary>
        public static string BookingSuccess(AirResult objAirResult, string Token)
        {
            return AirSupplierJson.TextFor("AkasaAir", "Commit", objAirResult, new { Token });
        }
    }
}
