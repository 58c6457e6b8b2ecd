using TalviNex.SabreWebservices;

namespace ObbeMex.Air.Spicejet
{
    /// <summary>
    /// SpiceJet: commits the changed booking (prices it again); true when the airline accepted. The call goes through AirSupplierJson (setting SpiceJet_URL).
    /// </summary>
    public partial class SpicejetAirPricing
    {
        public static bool AirPricing(AirResult objAirResult)
        {
            return AirSupplierJson.CallFor("SpiceJet", "AirPricing", objAirResult);
        }
    }
}
