using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFares
{
    /// <summary>
    /// CloudFares: the branded fares of the result (its BundleFareDetailsList). The call goes
    /// through AirSupplierJson.CallFor (setting CloudFares_URL).
    /// </summary>
    public class CloudFares_BrandedFares
    {
        public static void BrandedFaresRQ(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("CloudFares", "BrandedFares", objAirResult);
        }
    }
}
