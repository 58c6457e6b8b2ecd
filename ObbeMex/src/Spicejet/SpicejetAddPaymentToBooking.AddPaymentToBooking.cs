/*
 * Adds payment to the SpiceJet booking through AirSupplierJson.CallFor and returns its bool.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    public partial class SpicejetAddPaymentToBooking
    {
        public static bool AddPaymentToBooking(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("SpiceJet", "AddPaymentToBooking", objAirResult);
        }
    }
}
