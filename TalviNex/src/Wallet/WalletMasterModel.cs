/*
 * Form model for a wallet whose attributes supply the messages shown when validation fails.
 * Required on the SupplierName array rejects only null, so an empty array passes. WalletName and
 * Currency also fail when empty or whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Wallet
{
    public class WalletMasterModel
    {
        public int WalletId { get; set; }
        
        [Required(ErrorMessage = "Please Enter Wallet Name")]
        public string WalletName { get; set; }
        
        [Required(ErrorMessage = "Please Select Subagency")]
        public int SubagencyID { get; set; }
        
        [Required(ErrorMessage = "Please Select Currency")]
        public string Currency { get; set; }
        
        [Required(ErrorMessage = "Please Select Supplier")]
        public string[] SupplierName { get; set; }        
        public bool IsActiveWM { get; set; }
        public bool IsInUsed { get; set; }
    }
}
