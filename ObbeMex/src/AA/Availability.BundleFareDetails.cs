using TalviNex.SabreWebservices;

namespace ObbeMex.Air.AA
{
    public partial class Availability
    {
        /// <summary>
        /// Adds the bundle fares the airline offers for the result (its BundleFareDetailsList).
        /// The call goes through AirSupplierJson.CallFor (setting AA_URL).
        /// </summary>
        public static void BundleFareDetails(ref AirResult objAirResult)
        {
            AirSupplierJson.CallFor("AA", "BundleFareDetails", objAirResult);
        }
    }
}
