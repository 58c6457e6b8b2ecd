using TalviNex.SabreWebservices;

namespace ObbeMex.Air.OmanAir
{
    /// <summary>
    /// Oman Air: cancels the order read back; true when the airline accepted. The call goes through AirSupplierJson (setting OmanAir_URL).
    /// </summary>
    public partial class AirOrderCancelWS
    {
        public static bool CancelOrder(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("OmanAir", "OrderCancel", objAirResult);
        }
    }
}
