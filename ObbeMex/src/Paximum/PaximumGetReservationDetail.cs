using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Paximum
{
    /// <summary>
    /// Paximum: reads the committed reservation (tickets) onto the session's result. The call goes through AirSupplierJson (setting Paximum_URL).
    /// </summary>
    public class PaximumGetReservationDetail
    {
        public static bool GetReservationDetail(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("Paximum", "GetReservationDetail", objPaxReq, null);
        }
    }
}
