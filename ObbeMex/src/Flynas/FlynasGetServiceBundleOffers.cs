using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Flynas
{
    /// <summary>
    /// Flynas: the service bundles offered for the result (its BundleFareDetailsList). The call
    /// goes through AirSupplierJson.CallFor (setting Flynas_URL).
    /// </summary>
    public class FlynasGetServiceBundleOffers
    {
        public static void GetServiceBundleOffers(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("Flynas", "GetServiceBundleOffers", objAirResult);
        }
    }
}
