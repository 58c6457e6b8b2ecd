using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Kplus
{
    /// <summary>
    /// Kplus: the branded fares of the result (its BundleFareDetailsList), without booking. The
    /// call goes through AirSupplierJson.CallFor (setting Kplus_URL).
    /// </summary>
    public class KplusGetBrandedFares
    {
        public static void KplusGetBrandedFaresOnly(AirResult objAirResult)
        {
            AirSupplierJson.CallFor("Kplus", "GetBrandedFares", objAirResult);
        }
    }
}
