using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AirIndiaExpress
{
    /// <summary>
    /// Air India Express: pays the held booking. The call goes through AirSupplierJson (setting AirIndiaExpress_URL).
    /// </summary>
    public class AirIndiaExpressBookingPayment
    {
        public static bool BookingPayment()
        {
            return AirSupplierJson.Call("AirIndiaExpress", "BookingPayment", null, null);
        }
    }
}
