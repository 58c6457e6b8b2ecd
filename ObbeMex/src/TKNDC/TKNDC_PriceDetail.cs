using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TKNDC
{
    /// <summary>
    /// Turkish Airlines NDC (extra seat): the priced offers of the result (its
    /// BundleFareDetailsList). The call goes through AirSupplierJson.CallFor (setting TKNDC_URL).
    /// </summary>
    public class TKNDC_PriceDetail
    {
        public static void PriceDetail(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("TKNDC", "PriceDetail", objAirResult);
        }
    }
}
