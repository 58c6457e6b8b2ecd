using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TKNDC
{
    /// <summary>
    /// Turkish NDC: pays and tickets the order (OrderChange). The call goes through AirSupplierJson (setting TKNDC_URL).
    /// </summary>
    public class TKNDC_OrderChange
    {
        public static bool OrderChangeRQ()
        {
            return AirSupplierJson.Call("TKNDC", "OrderChange", null, null);
        }
    }
}
