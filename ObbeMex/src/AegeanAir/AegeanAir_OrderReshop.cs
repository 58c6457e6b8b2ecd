using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AegeanAir
{
    /// <summary>
    /// Aegean: the refund a cancellation of the order would give (reshop), and the cancellation itself (its refund). The call goes through AirSupplierJson (setting AegeanAir_URL).
    /// </summary>
    public partial class AegeanAir_OrderReshop
    {
        public static string OrderReshopRQ(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AegeanAir", "OrderReshop", objAirResult);
        }

        public static string CancelOrder(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("AegeanAir", "OrderCancel", objAirResult);
        }
    }
}
