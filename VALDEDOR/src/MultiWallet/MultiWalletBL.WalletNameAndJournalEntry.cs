using System.Linq;
using MELTAFEN.Data;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.MultiWallet
{
    public static partial class MultiWalletBL
    {
        /// <summary>
        /// The name of the wallet; null when there is none with this id.
        /// </summary>
        public static string GetWalletName(int WalletId)
        {
            using (var db = new STPEntities())
            {
                return db.Database.SqlQueryRaw<string>("select WalletName as Value from WalletMaster where WalletId = {0}", WalletId).AsEnumerable().FirstOrDefault();
            }
        }

        /// <summary>
        /// A journal entry was posted against the wallet: it is marked in use.
        /// </summary>
        public static void isJournalEntry(int WalletId)
        {
            using (var db = new STPEntities())
            {
                db.Database.ExecuteSqlRaw("update WalletMaster set IsInUsed = 1 where WalletId = {0}", WalletId);
            }
        }
    }
}
