/*
 * Holds two AirIndiaExpress cancellation steps, each forwarded by name to AirSupplierJson with no
 * arguments. One returns the call's boolean outcome and the other its text.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    public partial class AirIndiaExpressCancel
    {
        public static bool DeleteJourneys()
        {
            return AirSupplierJson.Call("AirIndiaExpress", "DeleteJourneys", null, null);
        }

        /// <summary>The amount the cancellation returns, null when refused.</summary>
        public static string GetBookingForCancel()
        {
            return AirSupplierJson.Text("AirIndiaExpress", "GetBookingForCancel", null, null);
        }
    }
}
