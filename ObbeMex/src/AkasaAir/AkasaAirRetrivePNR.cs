using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AkasaAir
{
    /// <summary>
    /// Akasa Air: reads the booking PNRNo back onto the given result (with its credentials). The call goes through AirSupplierJson (setting AkasaAir_URL).
    /// </summary>
    public partial class AkasaAirRetrivePNR
    {
        public static AirResult RetrievePNR(string PNRNo, System.DateTime EffectiveDate, AirResult objAirResult, AirSearch objAirSearch)
        {
            AirSupplierJson.CallFor("AkasaAir", "RetrievePNR", objAirResult, new { PNRNo, EffectiveDate, AirSearch = objAirSearch });
            return objAirResult;
        }
    }
}
