using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SabreNDC
{
    /// <summary>
    /// Sabre NDC: the refund a cancellation of the order would give (reshop), and the cancellation itself (its refund). The call goes through AirSupplierJson (setting SabreNDC_URL).
    /// </summary>
    public partial class SabreNDC_OrderCancel
    {
        public static string OrderReshop(string OrderID, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SabreNDC", "OrderReshop", objAirResult, new { OrderID });
        }

        public static string ReshopOrderCancel(string OrderID, AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("SabreNDC", "OrderCancel", objAirResult, new { OrderID });
        }
    }
}
