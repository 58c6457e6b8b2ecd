using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: reads the booking (tickets) onto the session's result. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public partial class SpicejetGetBooking
    {
        public static bool GetBooking(PassengerDetailsRequest objPaxReq, bool IsVoid)
        {
            return AirSupplierJson.Call("SpiceJet", "GetBooking", objPaxReq, new { IsVoid });
        }
    }
}
