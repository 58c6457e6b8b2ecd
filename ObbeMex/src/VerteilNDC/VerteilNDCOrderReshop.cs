using TalviNex.SabreWebservices;

namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Verteil NDC: reshops the order for its cancellation; the reply's CancelAmount is the refund. The call goes through AirSupplierJson (setting VerteilNDC_URL).
    /// </summary>
    public partial class VerteilNDCOrderReshop
    {
        public static string OrderReshop(AirResult objAirResult)
        {
            return AirSupplierJson.TextFor("VerteilNDC", "OrderReshop", objAirResult);
        }
    }
}
