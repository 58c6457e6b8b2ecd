using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: commits the paid booking. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public class SpicejetBookingCommit
    {
        public static bool BookingCommit(PassengerDetailsRequest objPaxReq, bool IsTicketing)
        {
            return AirSupplierJson.Call("SpiceJet", "BookingCommit", objPaxReq, new { IsTicketing });
        }
    }
}
