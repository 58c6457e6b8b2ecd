using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon: pays and tickets the order (OrderChange); the reply of a retrieve tells whether the order is ticketed. The call goes through AirSupplierJson (setting Babylon_URL).
    /// </summary>
    public class Babylon_OrderChange
    {
        public static bool Babylon_OrderChangeRQ(string OrderID, string OwnerCode)
        {
            return AirSupplierJson.Call("Babylon", "OrderChange", null, new { OrderID, OwnerCode });
        }

        public static bool Babylon_OrderChangeRS(string Response)
        {
            return AirSupplierJson.Accepted(Response);
        }
    }
}
