/*
 * Holds a single decimal wallet balance.
 */
namespace ZendeFen.Models
{
    public class WalletModel
    {
        public decimal Balance { get; set; }
    }
}
