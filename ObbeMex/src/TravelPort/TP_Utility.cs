using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPort
{
    /// <summary>Travelport credentials for a call on an existing booking (void, cancel, retrieve).</summary>
    public class TP_Utility
    {
        /// <summary>
        /// Puts the Travelport credentials of the booking into session (TPCredentials), where the
        /// next Travelport call reads them: the TravelPort_* settings of the booking's supplier
        /// account (MultiSupplierId, 0 for the portal's own), with the booking's PCC, branch code
        /// and provider code in place of the settings' where the booking has them.
        /// </summary>
        public static void GetTPCredentialsForRnt(string PCC, string BranchCode, string ProviderCode, int MultiSupplierId)
        {
            TPCredentials credentials = new TPCredentials
            {
                TravelPort_Air_PseudoCityCode = string.IsNullOrEmpty(PCC) ? Shared.Value("TravelPort_Air_PseudoCityCode", MultiSupplierId) : PCC,
                TravelPort_BranchCode = string.IsNullOrEmpty(BranchCode) ? Shared.Value("TravelPort_BranchCode", MultiSupplierId) : BranchCode,
                TravelPort_ProviderCode = string.IsNullOrEmpty(ProviderCode) ? Shared.Value("TravelPort_ProviderCode", MultiSupplierId) : ProviderCode,
                TravelPort_CityCode = Shared.Value("TravelPort_CityCode", MultiSupplierId),
                TravelPort_Currency = Shared.Value("TravelPort_Currency", MultiSupplierId),
                TravelPort_UserName = Shared.Value("TravelPort_UserName", MultiSupplierId),
                TravelPort_Password = Shared.Value("TravelPort_Password", MultiSupplierId),
                TravelPort_MultiSupplierId = MultiSupplierId
            };
            SessionHelper.SetObjectAsJson(En_Session.TPCredentials.ToString(), credentials);
        }
    }
}
