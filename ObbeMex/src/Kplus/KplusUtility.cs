using System.Collections.Generic;
using STPSessionHelper;
using TalviNex;

namespace ObbeMex.Air.Kplus
{
    /// <summary>Kplus credentials for a call on an existing booking.</summary>
    public class KplusUtility
    {
        /// <summary>
        /// Puts the Kplus_* settings of the booking's supplier account (MultiSupplierId) into
        /// session (KplusCredentials), with the booking's PCC, for KplusSession and KplusVoid.
        /// </summary>
        public static void GetKplusCredentialsForVoidTicket(string PCC, int MultiSupplierId)
        {
            var credentials = new Dictionary<string, string>();
            foreach (string key in new[] { "Kplus_LoginURL", "Kplus_ChannelCode", "Kplus_ChannelPassword", "Kplus_CurrencyCode", "Kplus_CityCode" })
            {
                credentials[key] = Shared.Value(key, MultiSupplierId);
            }
            credentials["Kplus_PCC"] = PCC;
            credentials["Kplus_MultiSupplierId"] = MultiSupplierId.ToString();
            SessionHelper.SetObjectAsJson(En_Session.KplusCredentials.ToString(), credentials);
        }

        internal static Dictionary<string, string> Credentials()
        {
            return SessionHelper.GetObjectFromJson<Dictionary<string, string>>(En_Session.KplusCredentials.ToString());
        }
    }
}
