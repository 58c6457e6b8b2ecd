using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Babylon
{
    /// <summary>
    /// Babylon: the order's retrieve reply, null when refused. The call goes through AirSupplierJson (setting Babylon_URL).
    /// </summary>
    public partial class Babylon_OrderRetrieve
    {
        public static string BabylonOrderRetrieve(string OrderID, string OwnerCode)
        {
            return AirSupplierJson.Text("Babylon", "OrderRetrieve", null, new { OrderID, OwnerCode });
        }
    }
}
