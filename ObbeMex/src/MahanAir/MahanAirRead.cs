using TalviNex.SabreWebservices;

namespace ObbeMex.Air.MahanAir
{
    /// <summary>
    /// Mahan Air: reads the booking PNRNo back. The call goes through AirSupplierJson (setting MahanAir_URL).
    /// </summary>
    public partial class MahanAirRead
    {
        /// <summary>The booking's reply, null when refused.</summary>
        public static string OTA_ReadRQ(string PNRNo)
        {
            return AirSupplierJson.SendFor("MahanAir", "Read", null, new { PNRNo })?.ToString();
        }
    }
}
