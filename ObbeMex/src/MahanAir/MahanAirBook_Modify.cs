using TalviNex.SabreWebservices;

namespace ObbeMex.Air.MahanAir
{
    /// <summary>
    /// Mahan Air: tickets the held PNR. The call goes through AirSupplierJson (setting MahanAir_URL).
    /// </summary>
    public class MahanAirBook_Modify
    {
        public static bool BookTicketWithPnr()
        {
            return AirSupplierJson.Call("MahanAir", "BookTicketWithPnr", null, null);
        }
    }
}
