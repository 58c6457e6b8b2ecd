using TalviNex.SabreWebservices;

namespace ObbeMex.Air.NDC
{
    /// <summary>
    /// NDC: pays and tickets the order of the PNR (OrderChange). The call goes through AirSupplierJson (setting NDC_URL).
    /// </summary>
    public class OrderChangeWS
    {
        public static bool OrderChangeRQ(TalviNex.SabreWebservices.Air.PNR_info objPNR_info, TalviNex.SabreWebservices.Air.Ticketing ticketing_info)
        {
            return AirSupplierJson.Call("NDC", "OrderChange", null, new { PNR = objPNR_info, Ticketing = ticketing_info });
        }
    }
}
