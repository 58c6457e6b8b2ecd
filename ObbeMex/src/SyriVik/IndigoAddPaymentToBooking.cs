using ObbeMex.Air;
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    /// <summary>
    /// IndiGo: adds the booking's payment to the booking in state. The call goes through AirSupplierJson (setting Indigo_URL).
    /// </summary>
    public partial class IndigoAddPaymentToBooking
    {
        public static bool AddPaymentToBooking(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("Indigo", "AddPaymentToBooking", objPaxReq, null);
        }
    }
}
