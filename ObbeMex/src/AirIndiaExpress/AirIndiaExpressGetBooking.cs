using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    /// <summary>
    /// Air India Express: reads the booking (tickets) onto the session's result. The call goes through AirSupplierJson (setting AirIndiaExpress_URL).
    /// </summary>
    public partial class AirIndiaExpressGetBooking
    {
        public static bool GetBooking(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("AirIndiaExpress", "GetBooking", objPaxReq, null);
        }
    }
}
