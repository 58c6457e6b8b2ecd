using TalviNex.SabreWebservices;

namespace ObbeMex.Air.OmanAir
{
    /// <summary>
    /// Oman Air NDC: pays and tickets the order (OrderChange). The call goes through AirSupplierJson (setting OmanAir_URL).
    /// </summary>
    public class OrderChangeWS
    {
        public static bool OrderChangeRQ()
        {
            return AirSupplierJson.Call("OmanAir", "OrderChange", null, null);
        }
    }
}
