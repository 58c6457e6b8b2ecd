using TalviNex.SabreWebservices;

namespace ObbeMex.Air.PKFares
{
    /// <summary>
    /// PKFares: reads the ticketed order back onto the session's result. The call goes through AirSupplierJson (setting PKFares_URL).
    /// </summary>
    public class PKFares_OrderDetail
    {
        public static bool OrderDetailRQ()
        {
            return AirSupplierJson.Call("PKFares", "OrderDetail", null, null);
        }
    }
}
