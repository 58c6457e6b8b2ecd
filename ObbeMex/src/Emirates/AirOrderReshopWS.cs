using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Emirates
{
    /// <summary>
    /// Emirates: reshops the order for its cancellation; the reply's CancelAmount is the refund, the status "VOID" when the tickets can still be voided. The call goes through AirSupplierJson (setting Emirates_URL).
    /// </summary>
    public partial class AirOrderReshopWS
    {
        public static string OrderReshop(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("Emirates", "OrderReshop", objAirResult);
        }
    }
}
