using TalviNex.SabreWebservices;

namespace ObbeMex.Air.CloudFaresTK
{
    /// <summary>
    /// CloudFaresTK: the branded fares of the result (its BundleFareDetailsList). The call goes
    /// through AirSupplierJson.CallFor (setting CloudFaresTK_URL).
    /// </summary>
    public class CloudFaresTK_BrandedFares
    {
        public static void BrandedFaresRQ(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("CloudFaresTK", "BrandedFares", objAirResult);
        }
    }
}
