using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Pobeda
{
    /// <summary>
    /// Pobeda: adds the booking's payment to the held booking. The call goes through AirSupplierJson (setting Pobeda_URL).
    /// </summary>
    public class AirAddPaymentBookingWS
    {
        public static bool AddPaymentToBooking(AirResult objAirResult)
        {
            return AirSupplierJson.Call("Pobeda", "AddPaymentToBooking", null, null);
        }
    }
}
