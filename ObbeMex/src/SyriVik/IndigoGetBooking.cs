using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    /// <summary>
    /// IndiGo: reads the booking PNRNo (journeys, prices) onto the given result (its signature) before a cancellation. The call goes through AirSupplierJson (setting Indigo_URL).
    /// </summary>
    public partial class IndigoGetBooking
    {
        public static void GetCancelBookingDetails(AirResult objAirResult, string PNRNo)
        {
            ObbeMex.Air.AirSupplierJson.CallFor("Indigo", "GetCancelBookingDetails", objAirResult, new { PNRNo });
        }
    }
}
