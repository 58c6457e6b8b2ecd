/*
 * Wallet row with a currency code and a nullable WalletId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class WalletMaster
    {
        public string Currency { get; set; }
        public int? WalletId { get; set; }
    }
}
