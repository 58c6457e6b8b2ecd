/*
 * Adds payment to the IndiGo booking through AirSupplierJson.CallFor and returns its bool.
 */
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    public partial class IndigoAddPaymentToBooking
    {
        public static bool AddPaymentToBooking(AirResult objAirResult)
        {
            return ObbeMex.Air.AirSupplierJson.CallFor("Indigo", "AddPaymentToBooking", objAirResult);
        }
    }
}
