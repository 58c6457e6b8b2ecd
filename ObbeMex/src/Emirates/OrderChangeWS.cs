using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Emirates
{
    /// <summary>
    /// Emirates NDC: pays and tickets the order (OrderChange). The call goes through AirSupplierJson (setting Emirates_URL).
    /// </summary>
    public class OrderChangeWS
    {
        public static bool OrderChangeRQ()
        {
            return AirSupplierJson.Call("Emirates", "OrderChange", null, null);
        }
    }
}
