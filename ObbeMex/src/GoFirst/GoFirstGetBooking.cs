using TalviNex.SabreWebservices;

namespace ObbeMex.Air.GoFirst
{
    /// <summary>
    /// Go First: reads the booking PNRNo (journeys, prices) onto the given result before a cancellation. The call goes through AirSupplierJson (setting GoFirst_URL).
    /// </summary>
    public partial class GoFirstGetBooking
    {
        public static void GetCancelBookingDetails(AirResult objAirResult, string PNRNo)
        {
            AirSupplierJson.CallFor("GoFirst", "GetCancelBookingDetails", objAirResult, new { PNRNo });
        }
    }
}
