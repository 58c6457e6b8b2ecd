using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: adds the booking's payment to the booking in state. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public partial class SpicejetAddPaymentToBooking
    {
        public static bool AddPaymentToBooking(PassengerDetailsRequest objPaxReq)
        {
            return AirSupplierJson.Call("SpiceJet", "AddPaymentToBooking", objPaxReq, null);
        }
    }
}
