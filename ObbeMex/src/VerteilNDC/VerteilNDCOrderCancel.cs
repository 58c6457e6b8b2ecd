using TalviNex.SabreWebservices;

namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Verteil NDC: cancels the order read back; true when the airline accepted. The call goes through AirSupplierJson (setting VerteilNDC_URL).
    /// </summary>
    public partial class VerteilNDCOrderCancel
    {
        public static bool OrderCancel(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("VerteilNDC", "OrderCancel", objAirResult);
        }
    }
}
