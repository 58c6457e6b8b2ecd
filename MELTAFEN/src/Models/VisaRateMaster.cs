/*
 * Visa cost row per visa type, nationality group and supplier. It holds adult and child costs,
 * deposits and input VAT values.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaRateMaster
    {
        public decimal? ChildCost { get; set; }
        /// <summary>
        /// The child deposit, both input VAT values and the supplier deposit are strings, while the
        /// costs and the adult deposit are decimals. The string values need parsing before any
        /// arithmetic, and that parsing can fail on empty text.
        /// </summary>
        public string ChildDepositAmt { get; set; }
        public string ChildInputVAT { get; set; }
        public decimal? Cost { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public decimal? DepositAmt { get; set; }
        public int Id { get; set; }
        public string InputVAT { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? NationalityGroup { get; set; }
        public string Supplier { get; set; }
        public string SupplierDeposit { get; set; }
        public int? VisaType { get; set; }
    }
}
