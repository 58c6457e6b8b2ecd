using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Emirates
{
    /// <summary>
    /// Emirates: cancels the order read back; true when the airline accepted. The call goes through AirSupplierJson (setting Emirates_URL).
    /// </summary>
    public partial class AirOrderCancelWS
    {
        public static bool CancelOrder(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("Emirates", "OrderCancel", objAirResult);
        }
    }
}
