using TalviNex.SabreWebservices;

namespace ObbeMex.Air.FlyEgypt
{
    /// <summary>
    /// FlyEgypt: reads the booking PNRNo back and the booking in its reply. The call goes through AirSupplierJson (setting FlyEgypt_URL).
    /// </summary>
    public partial class OTA_ReadWS
    {
        /// <summary>The booking's reply, null when refused.</summary>
        public static string OTA_ReadRQ(string PNRNo)
        {
            return AirSupplierJson.SendFor("FlyEgypt", "Read", null, new { PNRNo })?.ToString();
        }

        public static AirResult ToMyAirResult(string Response)
        {
            return AirSupplierJson.ToAirResult(Response);
        }
    }
}
