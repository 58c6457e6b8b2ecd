using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    /// <summary>
    /// IndiGo: commits the paid booking under its record locator. The call goes through AirSupplierJson (setting Indigo_URL).
    /// </summary>
    public class IndigoBookingCommit
    {
        public static bool BookingCommit(PassengerDetailsRequest objPaxReq, string PNRNo)
        {
            return AirSupplierJson.Call("Indigo", "BookingCommit", objPaxReq, new { PNRNo });
        }
    }
}
