using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AegeanAir
{
    /// <summary>
    /// Aegean NDC: pays and tickets the order (OrderChange). The call goes through AirSupplierJson (setting AegeanAir_URL).
    /// </summary>
    public class AegeanAir_OrderChange
    {
        public static bool AegeanAir_OrderChangeRQ()
        {
            return AirSupplierJson.Call("AegeanAir", "OrderChange", null, null);
        }
    }
}
