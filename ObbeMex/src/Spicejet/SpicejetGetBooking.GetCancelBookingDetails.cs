/*
 * Fetches SpiceJet cancel details for the PNR through AirSupplierJson.CallFor, which receives the
 * PNR as an anonymous object and whose result is ignored.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    public partial class SpicejetGetBooking
    {
        public static void GetCancelBookingDetails(AirResult objAirResult, string PNRNo)
        {
            AirSupplierJson.CallFor("SpiceJet", "GetCancelBookingDetails", objAirResult, new { PNRNo });
        }
    }
}
