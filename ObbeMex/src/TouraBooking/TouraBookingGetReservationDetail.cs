using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TouraBooking
{
    /// <summary>
    /// TouraBooking: reads the committed reservation (tickets) onto the session's result. The call goes through AirSupplierJson (setting TouraBooking_URL).
    /// </summary>
    public class TouraBookingGetReservationDetail
    {
        public static bool GetReservationDetail(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("TouraBooking", "GetReservationDetail", objPaxReq, null);
        }
    }
}
