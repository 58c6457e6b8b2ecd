using TalviNex.SabreWebservices;

namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Verteil NDC: pays and tickets the order (OrderChange). The call goes through AirSupplierJson (setting VerteilNDC_URL).
    /// </summary>
    public class VerteilNDCOrderChange
    {
        public static bool OrderChange()
        {
            return AirSupplierJson.Call("VerteilNDC", "OrderChange", null, null);
        }
    }
}
