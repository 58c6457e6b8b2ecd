using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using TalviNex;

namespace VALDEDOR.MultiWallet
{
    public static partial class MultiWalletBL
    {
        /// <summary>
        /// Makes the wallet the user selected the one the booking is checked and charged against:
        /// the selected wallet goes into the session's WalletMaster, which the fare steps read; with
        /// none selected, WalletMaster is cleared.
        /// </summary>
        public static void BalanceCheckWalletMaster(string Module)
        {
            WalletMaster selected = SessionHelper.GetObjectFromJson<WalletMaster>(En_Session.SelectedWallet.ToString());
            if (selected != null)
            {
                SessionHelper.SetObjectAsJson(En_Session.WalletMaster.ToString(), selected);
            }
            else
            {
                HttpContextHelper.Current.Session.Remove(En_Session.WalletMaster.ToString());
            }
        }
    }
}
