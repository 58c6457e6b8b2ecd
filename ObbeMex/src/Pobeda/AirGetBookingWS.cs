using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pobeda
{
    /// <summary>
    /// Pobeda: reads the booking PNRNo (journeys, prices) onto the given result before a cancellation. The call goes through AirSupplierJson (setting Pobeda_URL).
    /// </summary>
    public partial class AirGetBookingWS
    {
        public static void GetCancelBookingDetails(AirResult objAirResult, string PNRNo)
        {
            AirSupplierJson.CallFor("Pobeda", "GetCancelBookingDetails", objAirResult, new { PNRNo });
        }
    }
}
