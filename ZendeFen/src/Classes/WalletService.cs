using System;
using System.Linq;
using MELTAFEN.Data;

namespace ZendeFen.Classes
{
    public static class WalletService
    {
        /// <summary>The user's balance in the wallet (UspGetBalance for the user); 0 when none is found.</summary>
        public static decimal GetWalletBalance(int WalletId, int UserId)
        {
            using (RENLERIXContext db = new RENLERIXContext())
            {
                var row = db.Procedures.UspGetBalanceAsync(UserId, "User", WalletId).Result.FirstOrDefault();
                return Convert.ToDecimal(row?.Balance);
            }
        }
    }
}
