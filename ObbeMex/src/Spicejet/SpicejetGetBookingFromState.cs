using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: reads the committed booking from state onto the session's result. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public class SpicejetGetBookingFromState
    {
        public static bool GetBookingFromState(bool IsTicketing)
        {
            return AirSupplierJson.Call("SpiceJet", "GetBookingFromState", null, new { IsTicketing });
        }
    }
}
