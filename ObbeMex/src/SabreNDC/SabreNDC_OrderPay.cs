using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SabreNDC
{
    /// <summary>
    /// Sabre NDC: pays and tickets the order (OrderChange with payment). The call goes through AirSupplierJson (setting SabreNDC_URL).
    /// </summary>
    public class SabreNDC_OrderPay
    {
        public static bool OrderPayRQ()
        {
            return AirSupplierJson.Call("SabreNDC", "OrderPay", null, null);
        }
    }
}
